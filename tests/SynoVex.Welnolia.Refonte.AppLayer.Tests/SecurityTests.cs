/*
 * Checks the login path and the profile-saving rule against the in-memory users of
 * Users.Validator. Validate either accepts a login or throws SecurityTokenException. GetPrincipal
 * gives the principal that UtilisateurService reads back from Thread.CurrentPrincipal, and
 * ProfilsToSave decides which profiles a save keeps.
 */
using System.IdentityModel.Tokens;
using System.Threading;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void LoginGivesTheUserItsProfilesHabilitationsAndGetCurrentUserSecurityInfoReturnsThem()
        {
            var validator = Users.Validator();
            validator.Validate("jdupont", "Secret");

            // The principal is swapped on the test thread and restored in finally, so a failed
            // assertion leaves no signed-in user for later tests.
            var previous = Thread.CurrentPrincipal;
            try
            {
                Thread.CurrentPrincipal = validator.GetPrincipal("jdupont");
                var info = new UtilisateurService().GetCurrentUserSecurityInfo();

                Assert.Equal(7, info.Id);
                Assert.Equal("jdupont", info.Name);
                Assert.Equal((short)3, info.IdPole);
                // Both profiles grant Enregistrement.Lecture, yet it is expected only once.
                Assert.Equal(new[] { "Enregistrement.Lecture", "Lot.Nommage" }, info.Habilitations);
            }
            finally
            {
                Thread.CurrentPrincipal = previous;
            }
        }

        [Theory]
        [InlineData("jdupont", "secret")]
        [InlineData("jdupont", "")]
        [InlineData("jdupont", null)]
        [InlineData("inconnu", "Secret")]
        public void LoginIsRefusedForAWrongPasswordOrAnUnknownUser(string userName, string password)
        {
            Assert.Throws<SecurityTokenException>(() => Users.Validator().Validate(userName, password));
        }

        [Theory]
        [InlineData("RED,CRE,RED", "SYNOVEX", false, "RED,CRE,SYNOVEX")]
        [InlineData("RED,SYNOVEX", "", false, "RED")]
        [InlineData("RED", "SYNOVEX,RED", true, "RED")]
        [InlineData("SYNOVEX", "", true, "SYNOVEX")]
        public void OnlyAUserWithAccesSystemeGrantsOrWithdrawsTheSynoVexProfile(string asked, string current, bool callerHasAccesSysteme, string saved)
        {
            // An empty string splits into one empty entry, which never shows up in the result.
            // Duplicates in the request drop out. Without AccesSysteme, the guarded profile is
            // kept though not asked for (first case) and refused though asked for (second case);
            // with it, the request is saved as given.
            Assert.Equal(saved.Split(','), UtilisateurService.ProfilsToSave(asked.Split(','), current.Split(','), callerHasAccesSysteme));
        }
    }
}
