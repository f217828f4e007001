/*
 * Runs the automation-status command against a shared company fixture and reads the stored flag
 * straight from the system database after each call. The xUnit collection gives both tests one
 * RenletixCompany instance and runs them one after the other, so each test sets its own starting
 * state.
 */
using RENLETIX;
using Xunit;

namespace Renletix.Tests
{
    /// <summary>
    /// Renletix_SetAutomationStatus on company A's control record in system 0.
    /// </summary>
    [Collection("Renletix company A")]
    public class WriteCommandTests
    {
        /// <summary>
        /// Reads the flag of company A in system 0. The system id is written ' 0', with a leading
        /// space.
        /// </summary>
        private const string Status = "SELECT co_apauto FROM seqco WHERE sysid = ' 0' AND co_code = 'A'";
        private readonly RenletixCompany _company;

        public WriteCommandTests(RenletixCompany company)
        {
            _company = company;
        }

        [Fact]
        public void SetAutomationStatus_WritesTheCompanysFlag()
        {
            // Each write is checked twice: once by the command's boolean reply, then by the stored
            // value. A true reply with no write would still fail.
            Assert.True(RenletixCompany.Reply<bool>(_company.Run<Renletix_SetAutomationStatus>("ApAutomationStatus", "true")));
            Assert.True((bool)RenletixCompany.Exec(_company.SystemDatabase, Status));

            Assert.True(RenletixCompany.Reply<bool>(_company.Run<Renletix_SetAutomationStatus>("ApAutomationStatus", "false")));
            Assert.False((bool)RenletixCompany.Exec(_company.SystemDatabase, Status));
        }

        [Fact]
        public void SetAutomationStatus_FlagNotTrueOrFalse_SwitchesAutomationOff()
        {
            // Setting true first makes the later false come from the "yes" call, not from a
            // leftover value.
            _company.Run<Renletix_SetAutomationStatus>("ApAutomationStatus", "true");

            Assert.True(RenletixCompany.Reply<bool>(_company.Run<Renletix_SetAutomationStatus>("ApAutomationStatus", "yes")));
            Assert.False((bool)RenletixCompany.Exec(_company.SystemDatabase, Status));
        }
    }
}
