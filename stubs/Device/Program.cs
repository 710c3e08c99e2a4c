// Stand-in for the Android phone: starts the app and prints its screen, then reads commands
// from standard input, one a line, until quit or the end of the input, and prints the screen
// after each (see Phone).
using System;

namespace PhoneHost
{
    public static class Program
    {
        public static int Main()
        {
            var stdout = Console.Out;
            using (var phone = Phone.Start())
            {
                string screen = phone.Glance();
                stdout.Write(screen);
                string settled = phone.Screen();
                if (settled != screen)
                {
                    stdout.WriteLine();
                    stdout.Write(settled);
                }

                string line;
                while (!phone.IsClosed && (line = Console.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0)
                        continue;
                    stdout.WriteLine();
                    if (Console.IsInputRedirected)
                        stdout.WriteLine("> " + line);
                    if (line == "quit")
                        break;
                    stdout.Write(phone.Do(line));
                }
            }
            return 0;
        }
    }
}
