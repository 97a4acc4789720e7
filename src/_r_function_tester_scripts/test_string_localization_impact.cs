/*
 * Stores one entry in a static string dictionary and prints it back through TryGetValue at start;
 * test_string_fill copies one string into every slot of a new array.
 */
using System.Collections.Generic;
using UnityEngine;

public class test_string_localization_impact : MonoBehaviour {

	public static  Dictionary<string,string> text_lolalization =  new Dictionary<string, string> ();
	string[] test_string;
	int i;
	int runs=9999;
	string texto_test="sadsad";

	// Use this for initialization
	void Start () {
		text_lolalization["holakey"] = "hola como estas? todo bien?";

		string _local;
		text_lolalization.TryGetValue ("holakey", out _local);
		print (_local);
	}
	
	void test_string_fill () {
		test_string = new string[runs];
		i = 0;
		// With runs at 9999 the loop fills indices 0 to 9998.
		while (i<runs) {
			test_string [i] = texto_test;
			i++;
		}
		print (test_string.Length);
	}
}
