/*
 * Holds numbered text variants with an optional actor string; get_text falls back to index 0 when
 * the requested entry is empty and capitalizes the first character of the result.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

///===================================================================================
/// <summary>
/// text with content selectable for different actors
/// </summary>
public class LocalizedString{
	string[] text;
	string actor;
	public LocalizedString(string[] _content){
		text=_content;
	}
	public LocalizedString(string _act, string[] _content){
		actor=_act;
		text=_content;
	}

	//==============================
	public string get_text(int _n){
		// _n must index text; with text {"hi", ""}, get_text(1) falls back to entry 0 and returns
		// "Hi".
		if( text[_n]==string.Empty){
			_n=0;
		}
		return Upercase_first_letter(text[_n]);
	}
	//=======================
	public string get_actor(){
		return actor;
	}
	//=========================================================
	//text started with upercase
	public string Upercase_first_letter(string _str){
		if (_str.Length == 0)
			return _str;
		if (_str.Length == 1)
			return _str.ToUpper();
		return _str[0].ToString().ToUpper() + _str.Substring(1);
	}
}
