// The start: does Unity's part. It loads the scene, then takes lines from standard input:
// `open PATH` shows that object (as a menu button would), `click PATH` clicks it (as NGUI's input would).
// After the start and after each line it prints the labels that are showing.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Load();
		PrintLabels();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			GameObject target = words.Length < 2 ? null : words[0] == "open" ? Scene.At(words[1]) : GameObject.Find(words[1]);
			if (target == null)
				Console.WriteLine("Nothing showing at: " + line);
			else if (words[0] == "open")
				target.SetActive(true);
			else if (words[0] == "click")
				target.SendMessage("OnClick");
			else
				Console.WriteLine("Use open PATH or click PATH");
			PrintLabels();
		}
	}
	
	private static void PrintLabels()
	{
		Console.WriteLine("--- showing:");
		foreach (UILabel label in GameObject.Find("UI Root").GetComponentsInChildren<UILabel>())
			if (label.gameObject.activeInHierarchy)
				Console.WriteLine(label.gameObject.name + ": " + label.text);
	}
}
