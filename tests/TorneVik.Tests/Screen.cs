using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace TorneVik.Tests
{
    /// <summary>
    /// Reading the phone's text screen: the number [N] of the element whose line holds a text.
    /// </summary>
    public static class Screen
    {
        public static string Number(string screen, string text)
        {
            string line = screen.Split('\n').LastOrDefault(l => l.Contains(text) && Regex.IsMatch(l, @"\[\d+\]"));
            Assert.True(line != null, "no element with \"" + text + "\" on the screen:\n" + screen);
            // The element holding the text: the last number before it on its line (tab bars and
            // toolbars number several elements in one line).
            var numbers = Regex.Matches(line.Substring(0, line.IndexOf(text)), @"\[(\d+)\]");
            return (numbers.Count > 0 ? numbers[numbers.Count - 1] : Regex.Match(line, @"\[(\d+)\]")).Groups[1].Value;
        }

        public static string Tap(this PhoneHost.Phone phone, string screen, string text)
        {
            return phone.Do(Number(screen, text));
        }

        /// <summary>
        /// The screen once it shows text: a reload (a new shell with its loading page) can take
        /// longer than the phone waits for, as a user would look again.
        /// </summary>
        public static string Until(this PhoneHost.Phone phone, string screen, string text)
        {
            for (int i = 0; i < 20 && !screen.Contains(text); i++)
                screen = phone.Do("show");
            return screen;
        }

        /// <summary>
        /// The texts appear on the screen in this order.
        /// </summary>
        public static void InOrder(string screen, params string[] texts)
        {
            int at = 0;
            foreach (string text in texts)
            {
                int found = screen.IndexOf(text, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "\"" + text + "\" not found in order on the screen:\n" + screen);
                at = found + text.Length;
            }
        }
    }
}
