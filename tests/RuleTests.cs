/*
 * Checks that a full variable name splits at the double colon into namespace and sysvar name, and
 * which names count as valid sysvar identifiers.
 */
using Vector.CANoe.LabVIEWConfigurator.Sources;
using Xunit;

namespace LabVIEWConfigurator.Tests
{
    public class RuleTests
    {
        [Theory]
        [InlineData("NS::Var", "NS", "Var")]
        [InlineData("Var", "", "Var")]
        public void AFullNameSplitsIntoNamespaceAndName(string fullName, string nameSpace, string name)
        {
            // Without a separator, the namespace comes back empty.
            var variable = new Variable("LabVIEW", fullName, 0, false);
            Assert.Equal(nameSpace, variable.Namespace);
            Assert.Equal(name, variable.SysvarName);
        }

        [Theory]
        [InlineData("Speed_2", true)]
        [InlineData("_speed", true)]
        [InlineData("", false)]
        [InlineData("2speed", false)]
        [InlineData("motor speed", false)]
        public void ASysvarNameIsAnIdentifier(string name, bool valid)
        {
            // A leading digit, a space or an empty name fails, while underscores pass.
            Assert.Equal(valid, Utils.CheckIsValidSysvarName(name));
        }
    }
}
