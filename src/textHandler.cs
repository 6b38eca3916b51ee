using UnityEngine;
using System.Collections;
using System.IO;

public class textHandler {
	
	private Hashtable textTable; //The content of the file is saved here like this:
	private int nLanguages;        //The first element of the file must be the number of languages.
	                               //Then, each line corresponds to the translation of that key in
	                               // the language of that file (the id of each language is given in 
	                               // the order they appear from 0 to nLanguages) 
	
	//Constructor
	public textHandler () {
		
		
	}
	
	/// <summary>
	/// Expects a Resources text file: first line the language count, then blocks of one key line
	/// followed by that many translation lines. Returns early, leaving the previous table, if the
	/// file is missing.
	/// </summary>
	public void loadLanguagesFile(string filename){
		
		//Crear una nueva tabla de strings
		//cargar el contenido del file en la tabla
		TextAsset languagesFile = (TextAsset) Resources.Load (filename, typeof(TextAsset));
		
		//check for error loading file
        if(languagesFile == null) {
            Debug.LogWarning("textHandler: file '" + filename + "' not found.");
            return;
        }
		
		textTable = new Hashtable();
		//Hardcoded :?: No era generico en un inicio, 
		// pero puede que no sea necesario que lo sea, aunque recordar siempre llamar a esta funcion primero.
		
		StringReader f = new StringReader(languagesFile.text); 
		string text = f.ReadLine();
		// Throws if the first line is not an integer, so the count must come first.
		nLanguages = int.Parse(text);
		while((text = f.ReadLine()) != null) {
			string key = text;
			string[] translation = new string[nLanguages];
			int idx = 0;
			for(int i = 0; i < nLanguages; i++){
				// A block cut short at the end of the file stores null for the missing
				// translations.
				text = f.ReadLine();
				translation[idx] = text;
				idx++;
			}
			// Hashtable.Add throws on a duplicate key, so each key may appear only once in the
			// file.
			textTable.Add(key,translation);
		}
		
		f.Close();
	}
	
	public string getTextInLanguage(string key, int l){
		// Defaults to a single space, so a missing key or an out-of-range language returns " " and
		// does not warn.
		string outText = " ";
		if(key != null && textTable != null){
			if(textTable.ContainsKey(key)){
				string[] translation = (string[]) textTable[key];
				if(l < nLanguages){
					outText = translation[l];
				}
			}
		}
		// The warning only fires when the stored translation line itself is empty.
		if(outText == string.Empty) {
			//Warn if can't find it
			Debug.LogWarning("'"+ key + "' not found on the Languages Table!");
		}
		return outText;
	}
	
}
