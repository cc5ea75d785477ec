// Starts the app in the stand-in platform with the data file named on the command line, then
// reads one line at a time from standard input and prints the screen again after each.
using System;
using Host;

var host = new HostPlatform(args[0], Console.Out);
host.Show();
string line;
while((line = Console.ReadLine()) != null)
{
    host.Do(line);
    host.Show();
}
