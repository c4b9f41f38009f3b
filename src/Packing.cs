using System;

/// <summary>
/// Packs a list of ids into one string for PlayerPrefs: base-36 numbers joined by '.'.
/// </summary>
public class Packing
{
	const string DIGITS = "0123456789abcdefghijklmnopqrstuvwxyz";

	public static string packLong(long[] values)
	{
		string[] parts = new string[values.Length];
		for(int i=0;i<values.Length;i++)
		{
			long v = Math.Abs(values[i]);
			string s = v == 0 ? "0" : string.Empty;
			for(;v > 0;v /= 36)
				s = DIGITS[(int)(v%36)] + s;
			parts[i] = (values[i] < 0 ? "-" : string.Empty) + s;
		}
		return string.Join(".", parts);
	}

	/// <summary>
	/// Null for a missing, empty or unreadable string.
	/// </summary>
	public static long[] unPackLong(string packed)
	{
		if(packed == null || packed.Length == 0)
			return null;
		string[] parts = packed.Split('.');
		long[] values = new long[parts.Length];
		for(int i=0;i<parts.Length;i++)
		{
			string s = parts[i];
			bool negative = s.StartsWith("-");
			if(negative)
				s = s.Substring(1);
			if(s.Length == 0)
				return null;
			long v = 0;
			foreach(char c in s)
			{
				int d = DIGITS.IndexOf(c);
				if(d < 0)
					return null;
				v = v*36 + d;
			}
			values[i] = negative ? -v : v;
		}
		return values;
	}
}
