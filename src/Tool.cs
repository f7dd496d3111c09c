using UnityEngine;

public class Tool : MonoBehaviour {

	public static int rowSizeAfter;
	public static int colSizeAfter = 0;
	
	/// <summary>
	/// Rotates text into vertical columns, right to left, padding with full-width spaces.
	/// rowSizeAfter is static and only ever grows across calls.
	/// </summary>
	public static string tate(string input) {
		
		string[] rowSplits = input.Split('\n');
		colSizeAfter = rowSplits.Length;
		for (int i = 0; i < rowSplits.Length; i++) {

			if (rowSplits[i].Length > rowSizeAfter) {
				rowSizeAfter = rowSplits[i].Length;
			}
		}

		string result = string.Empty;
		for (int i = 0; i < rowSizeAfter; i++) {
			for (int j = 0; j < colSizeAfter; j++) {
				int j1 = colSizeAfter - 1 - j;
				// A trailing CR is not shown.
				if (i < rowSplits[j1].TrimEnd('\r').Length) {
					result += rowSplits[j1].Substring(i, 1);
					result += "　";
				}else{
					result += "　";
					result += "　";
				}
			}
			result += System.Environment.NewLine;
		}

		return result;
	}
}
