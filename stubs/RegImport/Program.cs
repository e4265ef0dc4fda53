// Stand-in for the installers of AutoCAD, BricsCAD and the add-on packages, which can't be had
// here: it imports a Windows registry file in the text format regedit exports into the registry
// Mono is pointed at ($MONO_REGISTRY_PATH for HKEY_LOCAL_MACHINE, $HOME/.mono/registry for
// HKEY_CURRENT_USER). It reads key headers, string values and dword values; any other line stops
// it with that line's number.
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace RegImport
{
    static class Program
    {
        private static readonly Regex Header = new Regex(@"^\[(HKEY_LOCAL_MACHINE|HKEY_CURRENT_USER)\\(.+)\]$");
        private static readonly Regex StringValue = new Regex(@"^""((?:[^""\\]|\\.)*)""=""((?:[^""\\]|\\.)*)""$");
        private static readonly Regex DwordValue = new Regex(@"^""((?:[^""\\]|\\.)*)""=dword:([0-9a-fA-F]{8})$");

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono RegImport.exe FILE.reg");
                return 2;
            }

            string[] lines = File.ReadAllLines(args[0]);
            RegistryKey key = null;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                Match m;
                if (i == 0 && line == "Windows Registry Editor Version 5.00" || i > 0 && line == "")
                    continue;

                if ((m = Header.Match(line)).Success)
                {
                    if (key != null)
                        key.Close();
                    RegistryKey root = m.Groups[1].Value == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine : Registry.CurrentUser;
                    key = root.CreateSubKey(m.Groups[2].Value);
                }
                else if (key != null && (m = StringValue.Match(line)).Success)
                    key.SetValue(Unescape(m.Groups[1].Value), Unescape(m.Groups[2].Value), RegistryValueKind.String);
                else if (key != null && (m = DwordValue.Match(line)).Success)
                    key.SetValue(Unescape(m.Groups[1].Value), unchecked((int)uint.Parse(m.Groups[2].Value, NumberStyles.HexNumber)), RegistryValueKind.DWord);
                else
                {
                    Console.Error.WriteLine("{0}: line {1} cannot be read: {2}", args[0], i + 1, lines[i]);
                    if (key != null)
                        key.Close();
                    return 1;
                }
            }

            if (key != null)
                key.Close();
            return 0;
        }

        private static string Unescape(string text)
        {
            return Regex.Replace(text, @"\\(.)", "$1");
        }
    }
}
