/*
 * Runs the same set, overwrite, get and list checks against each scope's settings file, restoring
 * both files afterwards.
 */
using System.IO;
using Elmenia.Registry;
using Xunit;

namespace Elmenia.APIDLL.Tests
{
    public class SettingsStoreTests
    {
        [Theory]
        [InlineData(RegistryScope.ONLY_THIS_USER)]
        [InlineData(RegistryScope.ONLY_THIS_COMPUTER)]
        public void SetGetAndList_UseTheScopesFile(RegistryScope scope)
        {
            using (new SettingsSnapshot())
            {
                RegistryAccess.SetStringRegistryValue("First", "one", "TestKey", scope);
                // The ampersand and angle brackets check that values containing XML special
                // characters come back unchanged.
                RegistryAccess.SetStringRegistryValue("Second", "two & <three>", "TestKey", scope);
                RegistryAccess.SetStringRegistryValue("First", "uno", "TestKey", scope);

                Assert.Equal("uno", RegistryAccess.GetStringRegistryValue("First", "TestKey", scope));
                Assert.Equal("two & <three>", RegistryAccess.GetStringRegistryValue("Second", "TestKey", scope));
                // The list is expected in the order of first insertion: overwriting First keeps it
                // ahead of Second.
                Assert.Equal(new object[] { "uno", "two & <three>" }, RegistryAccess.GetArrayRegistryValues("TestKey", scope).ToArray());
                Assert.Equal("", RegistryAccess.GetStringRegistryValue("Missing", "TestKey", scope));
                // Missing names and missing keys are both expected to give an empty string, not
                // null.
                Assert.Equal("", RegistryAccess.GetStringRegistryValue("First", "NoSuchKey", scope));

                string file = scope == RegistryScope.ONLY_THIS_USER ? SettingsSnapshot.UserFile : SettingsSnapshot.ComputerFile;
                // The value is expected to be written as CDATA in the chosen scope's own file.
                Assert.Contains("<First><![CDATA[uno]]></First>", File.ReadAllText(file));
            }
        }
    }
}
