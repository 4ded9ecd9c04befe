/*
 * Checks that Ui.Start yields an MDI Login and that a screen opened under it reads session, firm
 * and today's date from the login's title.
 */
using System;
using System.Globalization;
using Xunit;

namespace POS.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensLoginAndAScreenReadsSessionFirmAndDateFromItsTitle()
        {
            Ui.Run(() =>
            {
                Login login = Ui.Start();
                Assert.True(login.IsMdiContainer);
                Transfer_Internal screen = Ui.Open<Transfer_Internal>(login, "Transfer Internal");
                Assert.Same(login, screen.MdiParent);
                Assert.Equal("2026-27", Ui.Get<string>(screen, "session"));
                Assert.Equal("Main Branch", Ui.Get<string>(screen, "firm"));
                // The date is compared in dd/MM/yyyy with the invariant culture, so the result
                // does not depend on the machine's culture.
                Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), Ui.Get<string>(screen, "date"));
            });
        }
    }
}
