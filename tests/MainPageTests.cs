/*
 * Tests drive the phone host's Main with scripted console commands (tap, hold, button, menu) and
 * check the printed lists, dialogs and launched tasks. Settings saved by one Run stay visible to
 * the next Run in the same test, which stands in for an app restart. The constructor clears those
 * settings and sets the operator before every test, so each test starts from the default codes.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Xunit;

namespace ChinaUnicomExtensionClient.Tests
{
    /// <summary>
    /// Drives the app through the host, as a user at the phone would. One class, because the console and the
    /// settings are process-wide; each test starts from cleared settings and a China Unicom card.
    /// </summary>
    public class MainPageTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one.
        /// </summary>
        public MainPageTests()
        {
            IsolatedStorageSettings.ApplicationSettings.Clear();
            // Save is needed so that the cleared state reaches storage and not just the in-memory
            // dictionary.
            IsolatedStorageSettings.ApplicationSettings.Save();
            // This value and the Chinese operator name used later both count as the home operator.
            // A null value makes the host ask before sending.
            Environment.SetEnvironmentVariable("PHONE_OPERATOR", "CHN-UNICOM");
        }

        /// <summary>
        /// Each input line is one command. Output is restored in finally, so later test output is
        /// not captured even when Main throws.
        /// </summary>
        private static string Run(string input)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            try
            {
                PhoneHost.Program.Main();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void StartShowsTheFourListsWithTheirDefaultCodes()
        {
            // The "quit" command alone shows the start screen. Each list index is followed by its
            // indented items, each with its item index, name and current code.
            Assert.Equal("0 账户信息\n  0 查询余额 CXYE\n  1 查询套餐 CXTC\n  2 查询账单 CXZD\n"
                + "1 话费流量\n  0 查询话费 CXHF\n  1 查询流量 CXLL\n  2 查询积分 CXJF\n"
                + "2 增值业务\n  0 查询已订业务 CXDG\n  1 退订增值业务 0000\n"
                + "3 3G业务\n  0 查询3G套餐 CX3GTC\n  1 查询3G流量 CX3GLL\n", Run("quit\n"));
        }

        [Fact]
        public void TapSendsTheTappedCodeTo10010()
        {
            string output = Run("tap 1 0\ntap 3 1\n");
            Assert.Contains("SmsComposeTask To=10010 Body=CXHF\n", output);
            Assert.Contains("SmsComposeTask To=10010 Body=CX3GLL\n", output);
            // The second Run sees the operator's Chinese name and must send without asking.
            Environment.SetEnvironmentVariable("PHONE_OPERATOR", "中国联通");
            output = Run("tap 0 1\n");
            Assert.Contains("SmsComposeTask To=10010 Body=CXTC\n", output);
            Assert.DoesNotContain("此服务只有对联通用户才有效", output);
        }

        [Fact]
        public void CardOfAnotherOperatorAsksFirstAndSendsOnlyOnOk()
        {
            Environment.SetEnvironmentVariable("PHONE_OPERATOR", null);
            // Splitting on the prompt gives 3 parts only if the prompt appeared exactly twice.
            // Part 1 follows the cancel and part 2 follows the ok.
            string[] answers = Run("tap 1 0\ncancel\ntap 1 0\nok\n").Split("此服务只有对联通用户才有效，还要继续发送吗？");
            Assert.Equal(3, answers.Length);
            Assert.DoesNotContain("SmsComposeTask", answers[1]);
            Assert.Contains("SmsComposeTask To=10010 Body=CXHF\n", answers[2]);
        }

        [Fact]
        public void TapWithNothingSelectedSendsNothing()
        {
            // List 1 has items 0 to 2, so index 9 selects nothing. It must not raise the error
            // dialog either.
            string output = Run("tap 1 9\n");
            Assert.DoesNotContain("SmsComposeTask", output);
            Assert.DoesNotContain("发生了意外的错误", output);
        }

        [Fact]
        public void ItemWithoutValueShowsTheErrorAndSendsNothing()
        {
            // This replaces the saved CostAndFlow list with one item that has a name and no code,
            // so "tap 1 0" hits it.
            IsolatedStorageSettings.ApplicationSettings["CostAndFlow"] = new Expression.Blend.SampleData.CostAndFlow.ItemCollection
            {
                new Expression.Blend.SampleData.CostAndFlow.Item { Name = "无编码" }
            };
            IsolatedStorageSettings.ApplicationSettings.Save();
            string output = Run("tap 1 0\n");
            Assert.Contains("提示: 发生了意外的错误:", output);
            Assert.DoesNotContain("SmsComposeTask", output);
        }

        [Fact]
        public void EditInEachListIsKeptAcrossARestart()
        {
            // Each hold opens the edit dialog. The next line is the new code and "修改" confirms it.
            // The second Run then reads the saved codes back.
            Run("hold 0 0\nA0\n修改\nhold 1 0\nCXHF1\n修改\nhold 2 0\nA2\n修改\nhold 3 0\nA3\n修改\n");
            string output = Run("tap 1 0\n");
            Assert.Contains("0 账户信息\n  0 查询余额 A0\n", output);
            Assert.Contains("1 话费流量\n  0 查询话费 CXHF1\n", output);
            Assert.Contains("2 增值业务\n  0 查询已订业务 A2\n", output);
            Assert.Contains("3 3G业务\n  0 查询3G套餐 A3\n", output);
            Assert.Contains("SmsComposeTask To=10010 Body=CXHF1\n", output);
        }

        [Fact]
        public void CancelLeavesTheCode()
        {
            // "取消" dismisses the dialog. The dialog shows its title, the item name and the
            // unchanged code.
            string output = Run("hold 1 1\nZZ\n取消\n");
            Assert.Contains("修改短信编码\n查询流量\nCXLL\n", output);
            Assert.DoesNotContain("ZZ", output);
        }

        [Fact]
        public void ApplicationBarItemsOpenTheirTasks()
        {
            // Only lines containing "Task " are kept, in command order. "menu 1" is left out
            // because it is the reset prompt.
            string[] tasks = Run("button 0\nbutton 1\nbutton 2\nmenu 0\nmenu 2\n").Split('\n').Where(l => l.Contains("Task ")).ToArray();
            Assert.Equal(new[]
            {
                "PhoneCallTask PhoneNumber=10010",
                "EmailComposeTask To=feedback@mail.example Subject=10010短信营业厅意见反馈",
                "MarketplaceDetailTask ContentType=Applications ContentIdentifier=",
                "MarketplaceDetailTask ContentType=Applications ContentIdentifier=00000000-0000-0000-0000-000000000000",
                "MarketplaceDetailTask ContentType=Applications ContentIdentifier=00000000-0000-0000-0000-000000000000"
            }, tasks);
        }

        [Fact]
        public void ResetClearsTheSavedCodesAndEndsTheApp()
        {
            // Cancelling the reset prompt keeps the edited code.
            Run("hold 1 0\nCXHF1\n修改\nmenu 1\ncancel\n");
            Assert.Contains("  0 查询话费 CXHF1\n", Run("quit\n"));
            // Confirming the reset ends the app, so the following tap is never handled and the
            // output ends at the prompt.
            string output = Run("menu 1\nok\ntap 1 0\n");
            Assert.EndsWith("是否立即初始化短信代码？\n", output);
            Assert.Contains("  0 查询话费 CXHF\n", Run("quit\n"));
        }
    }
}
