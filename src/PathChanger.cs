/*
 * Builds the track ahead as the player passes triggers. Each hit picks a path piece index, moves
 * that piece to the current reference point's x, and makes the piece's trigger and reference point
 * the current ones. Every trigger instance shares that state through static fields. The current
 * trigger's Update eases the follow camera toward a framing chosen by the last piece number.
 */
using UnityEngine;

public class PathChanger : MonoBehaviour {

	private int maxPath=3;
	private int minPath=1;
	
	GameObject curve0;
	GameObject curve1;
	GameObject curve2;
	GameObject p2;
	int R;
	int RC;
	
	static public GameObject mainRef_arj=null;
	static public GameObject newCurve;	
	static public GameObject pathHidded;	
	static public GameObject CurrentCurveTrigger;
	static public int newCurveName;	
	
	static public int LastCurveNum;	
	
	Transform tempObj;
	
	static public Vector3 tempPos;
	
	static public string pathTrig;
	
	static public int Pnum;
	
	GameObject ChildFallingPath2;
	
	GameObject tempobj;
	
	static public bool crashNow;
	
	void Start () {
	
		DisplayAdditionalText=false;
		
		
		crashNow=false;		
		
		mainRef_arj=GameObject.Find("p0");
			
		newCurve= GameObject.Find("Turn0");	
		
		CurrentCurveTrigger=GameObject.Find("PathTrigger0");
	
		R=0;

		RC=0;
		
		LastCurveNum=0;
		
	}
	
	static public int TracksCalledtimes=0;	
	
	static public GameObject Main_pathChanger;
	
	static public bool DisplayAdditionalText;
	
	void Update () {

		// Only the current trigger eases the shared camera, so the rate holds however many
		// triggers there are.
		if(gameObject!=CurrentCurveTrigger)
			return;
		
			// Pieces 4 and 5 move the look-at y toward -86.63 and the offset y toward 5.6 at rate
			// 0.2; every other piece moves them toward -180 and 8.1 at the slower rate 0.1.
			if(newCurveName==4 || newCurveName==5)
		{
			
			camfollow.mee.camlookAt=Vector3.Lerp(camfollow.mee.camlookAt,new Vector3(camfollow.mee.camlookAt.x ,-86.63f ,camfollow.mee.camlookAt.z),Time.deltaTime*0.2f);		
			camfollow.mee.camoffSet=Vector3.Lerp(camfollow.mee.camoffSet,new Vector3(camfollow.mee.camoffSet.x,5.6f,camfollow.mee.camoffSet.z),Time.deltaTime*0.2f);		
		}
		
		else
		{		
			camfollow.mee.camlookAt=Vector3.Lerp(camfollow.mee.camlookAt,new Vector3(camfollow.mee.camlookAt.x ,-180,camfollow.mee.camlookAt.z),Time.deltaTime*0.1f);
			camfollow.mee.camoffSet=Vector3.Lerp(camfollow.mee.camoffSet,new Vector3(camfollow.mee.camoffSet.x,8.1f,camfollow.mee.camoffSet.z),Time.deltaTime*0.1f);
		}
		
		
	} 
	
	
	void OnTriggerEnter  (Collider obj)
	{
		
			if(obj.gameObject.tag=="Player")
	  {   
		
		maxPath=13;		
		minPath=0;
		// The integer Range leaves out its upper bound, so R falls in 0 to 13.
		R=Random.Range(minPath,maxPath+1);
		
		// Takes the digits after the first four characters, so "Turn0" gives 0 and "Turn12" gives
		// 12.
		newCurveName=int.Parse(newCurve.name.Substring(4,newCurve.name.Length-4));
		
		
			// Trigger names shorter than 12 characters make Substring throw.
			pathTrig=this.transform.name.Substring(0, 12);		
		
		if(pathTrig=="PathTriggerA")
		{		print( this.transform.name.Substring(11, this.transform.name.Length-11)+" : aa");
				// For "PathTriggerA3" the text from index 11 is "A3", so this looks up "pA3".
				mainRef_arj=GameObject.Find("p"+this.transform.name.Substring(11, this.transform.name.Length-11)) ;
				
					
			}	
		
		
		TracksCalledtimes+=1;
		
		
		if(newCurveName!=4 && newCurveName!=5)
				
		{
		
			// After a piece other than 4 or 5, the random pick is replaced by its pair: 2 becomes
			// 3 and 7 becomes 6.
			if( newCurveName%2==0)
				R=newCurveName+1;
			else
				
				R=newCurveName-1;
		
		}
		
		else
		{
			
				// After piece 4 or 5, a repeat or a pick of 4 or 5 is moved on by one, then back
				// by two if it lands on 4 or 5. So 4 becomes 5 and then 3, and 5 becomes 6.
				if(R==newCurveName || R==4 || R==5)
				{
					R+=1;
				if(R==4 || R==5 || R>=maxPath+1 )
			R-=2;
				}
		
		
		}
		
		 
		
		// On the 1st, 4th, 7th and every third call after that, this overrides every earlier
		// choice with 4 or 5.
		if(TracksCalledtimes %3 ==1)
		{
		
				
		R=UnityEngine.Random.Range(4,6);
		}
		
		newCurve=AllPaths.mee.AllPaths_go[R];
		
		
			mainRef_arj.transform.parent=mainRef_arj.transform.parent.parent;
		
		
		// Only x comes from the reference point; y and z are fixed, so every piece sits at the
		// same height and depth.
		newCurve.transform.position=new Vector3(mainRef_arj.transform.position.x,-0.2215651f,-20.74515f);
		
		
			mainRef_arj.transform.parent=CurrentCurveTrigger.transform.parent;
		
		// AllPaths_go, PathTriggers_go and P_go are all read with the same R, so they must line up
		// entry for entry and hold at least 14 items.
		CurrentCurveTrigger=AllPaths.mee.PathTriggers_go[R];
		
		
		mainRef_arj=AllPaths.mee.P_go[R];
		
	} 

		
		
		}
	
}
