/*
 * Holds one player's ID, name, material choice and strokes for 18 holes, numbered 1 to 18 in the
 * accessors; reset reuses the score array.
 */
using UnityEngine;

public class Player  {
	
	//data
	private int ID;
	private int [] Scores;
	private string name;
	private string showName;
	
	//mat
	private int MaterialID;
	
	public Player(int i, string s){
		ID = i;
		Scores = new int[18];
		for(int j=0; j<18; j++){
			Scores[j] = 0;
		}
		setName(s + " " + i);
		MaterialID = 0;
	}
	public void reset(int i,string s){
		ID = i;
		for(int j=0; j<18; j++){
			Scores[j] = 0;
		}
		setName(s + " " + i);
		MaterialID = 0;
	}
	
	public int getID (){
		return ID;
	}
	
	public void setName(string n){
		name = n;
		// Names of seven or more characters are shown as their first six followed by "..", and
		// shorter names are shown whole.
		if(name.Length >= 7){
			int i = 0;
			showName = string.Empty;
			foreach (char c in name){
				showName = showName + c;
				i++;
				if( i == 6){
					break;
				}
			}
			showName = showName + "..";
		}
		else{
			showName = name;
		}
		
	}
	
	public string getName(){
		return name;
	}
	
	public string getShowName(){
		return showName;
	}
	
	public int getScore (int k){
		// Hole k maps to slot k-1; a k outside 1 to 18 returns -1 here and is ignored by the
		// setters.
		if(k<1 || k>=19) return -1;
		return Scores[k-1];
	}
	
	public void setScore(int k, int s){
		if(k<1 || k>=19)return;
		
		Scores[k-1] = s;
	}
	
	public void addStroke(int k){
		if(k<1 || k>=19)return;
		
		Scores[k-1]++;
	}
	
	public void setMaterialID(int i){
		MaterialID = i;
	}
	
	public int getMaterialID(){
		return MaterialID;
	}
	
	public int getTotalScore(){
		int total = 0;
		
		for(int i=0; i<18; i++){
			total += Scores[i];
		}
		return total;
	}
	
}
