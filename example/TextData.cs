// Loads a TextSetting asset from its data file src/Text/<asset>.tsv: one row a line,
// name TAB chara TAB pos TAB eve TAB text; rows with the same name, in order, form one entry.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Param = TextSetting.Data.Parameter;

public static class TextData
{
	// The Text folder copied beside the program, else src/Text found above it (tests, dotnet run).
	public static string Folder
	{
		get
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Text");
			if (Directory.Exists(dir)) return dir;
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "src", "Text"))) return Path.Combine(d.FullName, "src", "Text");
			return dir;
		}
	}

	// An empty asset when there is no file.
	public static TextSetting Load(string asset)
	{
		TextSetting ts = ScriptableObject.CreateInstance<TextSetting>();
		ts.name = asset;
		List<string> names = new List<string>();
		Dictionary<string, List<Param>> rows = new Dictionary<string, List<Param>>();
		string file = Path.Combine(Folder, asset + ".tsv");
		if (File.Exists(file))
			foreach (string line in File.ReadAllLines(file))
			{
				if (line.Trim() == "" || line.StartsWith("#")) continue;
				string[] f = line.Split('\t');
				if (f.Length < 3) throw new FormatException(file + ": " + line);
				Param p = new Param
				{
					chara = Enum.Parse<Param.Character>(f[1]),
					pos = Enum.Parse<Param.Position>(f[2]),
					eve = f.Length > 3 ? f[3] : "",
					text = f.Length > 4 ? f[4] : ""
				};
				if (!rows.ContainsKey(f[0])) { names.Add(f[0]); rows[f[0]] = new List<Param>(); }
				rows[f[0]].Add(p);
			}
		ts.data = new TextSetting.Data[names.Count];
		for (int i = 0; i < names.Count; i++) ts.data[i] = new TextSetting.Data { name = names[i], param = rows[names[i]].ToArray() };
		return ts;
	}
}
