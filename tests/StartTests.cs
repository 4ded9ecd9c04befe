using System;
using System.Text.RegularExpressions;
using Xunit;

namespace POS.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensLoginWhoseTitleCarriesSessionFirmAndDate()
        {
            Ui.Run(() =>
            {
                Login login = Ui.Start();
                Assert.True(login.IsMdiContainer);
                string title = login.Text;
                // parsed as the screens parse it
                Assert.Equal("2026-27", new Regex(@"(\d+)[-](\d+)").Match(title.Substring(title.IndexOf("--") + 1)).Value);
                Assert.Equal("Main Branch", Regex.Match(title, "->(.*?)-@-").Groups[1].Value.Trim());
                Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), new Regex(@"(\d+)[/](\d+)[/](\d+)").Match(title).Value);
            });
        }
    }
}
