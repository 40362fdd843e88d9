// Stand-in for interop\miamsi.exe, the product's Windows Installer helper that applies the
// installation package at run time (Apply Changes, 001 mscriptexec/Units/mscriptexec.RunScript.cs).
// The IDE starts it with the path of interop\miamsi.txt and waits. The file holds one value per
// line: root folder, .msi path, dialog resource path, variables (comma text NAME,VALUE,...),
// "$EOLN$", lines, components, selections, product code, options, showing design, cached data
// folder, parameter relay. Without Windows Installer nothing is installed: the package is checked
// (it must exist and be an OLE compound file, as every .msi is) and the properties handed over
// are recorded as NAME=VALUE lines in interop\miamsi.log. The reply overwrites miamsi.txt: the
// result (1 = complete, -1 = error) on the first line, the error text (empty if none) on the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

static class MiaMsi
{
    // Delphi TStrings.CommaText: items separated by commas (or spaces), "quoted" with "" inside.
    static List<string> CommaText(string s)
    {
        var items = new List<string>();
        int i = 0;
        while (i < s.Length)
        {
            var b = new StringBuilder();
            if (s[i] == '"')
            {
                for (i++; i < s.Length; i++)
                    if (s[i] != '"') b.Append(s[i]);
                    else if (i + 1 < s.Length && s[i + 1] == '"') b.Append(s[++i]);
                    else { i++; break; }
            }
            else
                for (; i < s.Length && s[i] != ',' && s[i] > ' '; i++) b.Append(s[i]);
            items.Add(b.ToString());
            while (i < s.Length && s[i] <= ' ') i++;
            if (i < s.Length && s[i] == ',') i++;
            while (i < s.Length && s[i] <= ' ') i++;
        }
        return items;
    }

    static int Main(string[] args)
    {
        if (args.Length < 1) { Console.Error.WriteLine("usage: miamsi.exe <miamsi.txt>"); return 1; }
        string txt = args[0], error = "";
        try
        {
            string[] lines = File.ReadAllLines(txt, Encoding.Default);
            string msi = lines.Length > 1 ? lines[1] : "";
            byte[] sig = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }, head = new byte[8];
            string path = msi.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path)) error = "Unable to open installation package " + msi;
            else
            {
                using (var f = File.OpenRead(path)) f.Read(head, 0, 8);
                for (int i = 0; i < 8; i++) if (head[i] != sig[i]) error = "This installation package is not a valid Windows Installer package: " + msi;
            }
            if (error == "")
            {
                var log = new StringBuilder("[" + DateTime.Now.ToString("s") + "] " + msi + "\n");
                List<string> vars = CommaText(lines.Length > 3 ? lines[3] : "");
                for (int i = 0; i + 1 < vars.Count; i += 2) log.Append(vars[i] + "=" + vars[i + 1] + "\n");
                File.AppendAllText(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(txt)), "miamsi.log"), log.ToString());
            }
        }
        catch (Exception e) { error = e.Message; }
        File.WriteAllText(txt, (error == "" ? "1" : "-1") + "\r\n" + error.Replace("\r", " ").Replace("\n", " ") + "\r\n", Encoding.Default);
        return error == "" ? 0 : 1;
    }
}
