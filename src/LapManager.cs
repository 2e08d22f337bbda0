using UnityEngine;
using EVP;

/// <summary>
/// Tracks one car's lap and next waypoint; the same component runs on the player and on rival cars,
/// with waypoint markers toggled only for the object tagged "Player".
/// </summary>
public class LapManager : MonoBehaviour {

	public int TotalLaps;
    //store the waypoint number
	public Transform[] TotalWaypoints;
    public int CurrentWaypointnumber;
    //next point to arrive in race
	public GameObject CurrentWaypoint;
	public bool iscompleted;
    public int CurrentLap=1;
	//Text Message
	public UnityEngine.UI.Text LapsNumber;
    AudioClip starsound;


    void Start () {

     // CurrentWaypointnumber starts at whatever the inspector holds, so it must be a valid index
     // into TotalWaypoints.
     CurrentWaypoint = TotalWaypoints[CurrentWaypointnumber].gameObject;
     //sounds loaded
     starsound = (AudioClip)Resources.Load("sounds/CoinGrab", typeof(AudioClip));
	
	}

	// Update is called once per frame
	void Update () {

	   //if completed apply break on car

		if(iscompleted)
        {

            transform.GetComponent<VehicleController>().handbrakeInput = 1f;
        }

             	   // Set the UI text of number of laps
			if(LapsNumber) {
				LapsNumber.text = CurrentLap.ToString() + " / " + TotalLaps;
			} // if
	}
	
	/// <summary>
	/// A waypoint counts only when its collider tag is the index plus one, so waypoint 0 must be
	/// tagged "1", waypoint 1 tagged "2", and so on; hitting them out of order does nothing.
	/// </summary>
	void OnTriggerEnter (Collider collider) {

        //Check if we are collison with term as we aligned in our sceen
		if(collider.tag == (CurrentWaypointnumber+1).ToString()){
            //play sound when hit wayponit
            if (GetComponent<AudioSource>()) {
				GetComponent<AudioSource>().PlayOneShot(starsound);
			}
			// Reaching the last waypoint ends a lap; on the final lap the race is completed
			// instead of wrapping to waypoint 0.
			if (TotalWaypoints.Length -1 == CurrentWaypointnumber ) {
				
               if(CurrentLap == TotalLaps)
                {
                    iscompleted = true;
                    //if game is completed apply break to car 
                    if(gameObject.tag == "Player")
                    {

                        GameObject.Find("Main Camera").GetComponent<GameManger>().GameOverMessage(true, PlayerPrefs.GetInt("Position"));
                        transform.GetComponent<VehicleStandardInput>().forwardInput = 0;

                        // Only the player resets its index here, so a finished rival keeps
                        // pointing at its last waypoint.
                        CurrentWaypointnumber = 0;
                        Constants.Isgameover = true;

                    }
				}
				else{
					CurrentLap++;
                    

                    //make wayponit for player active or deactivate 
                    if (gameObject.tag == "Player") {
						// The marker under the waypoint just reached is hidden before the index
						// changes, because afterwards it would point at the new waypoint.
						TotalWaypoints[CurrentWaypointnumber].GetChild(0).gameObject.SetActive(false);
					}//if

					//back to the zero waypoint
					CurrentWaypointnumber = 0;
					if (gameObject.tag == "Player") {
						//making current waypoint
						TotalWaypoints[CurrentWaypointnumber].GetChild(0).gameObject.SetActive(true);
					}//if
                    
                }
              
			}else{
				if(gameObject.tag == "Player"){
					TotalWaypoints[CurrentWaypointnumber].GetChild(0).gameObject.SetActive(false);
				}
				CurrentWaypointnumber ++;
				if(gameObject.tag == "Player"){
					TotalWaypoints[CurrentWaypointnumber].GetChild(0).gameObject.SetActive(true);
				}
			}

			// Refreshed after every accepted hit so the next target matches the updated index.
			CurrentWaypoint = TotalWaypoints[CurrentWaypointnumber].gameObject;
		}
	}

	//realtive distance is used in position manager for comparing
	public float RelativeDistance(){
		// Straight-line distance to the next waypoint; a smaller value means further ahead within
		// the same waypoint segment.
		return (transform.position - TotalWaypoints[CurrentWaypointnumber].position).magnitude;
	}

	//comparing all relative distance to find out which car is at what position
	public int CompareDistanceToOthers(LapManager[] laps){
		int pos = 1;
		for (int i = 0; i < laps.Length; i++) {
			if(laps[i] != this){
				if(!laps[i].iscompleted){
					if(laps[i].CurrentLap == CurrentLap){
						if(CurrentWaypointnumber == laps[i].CurrentWaypointnumber){
							if(RelativeDistance() < laps[i].RelativeDistance()){
								
							}else{
								pos++;
							}
						}else{
							// The lap is equal here, so a higher waypoint index means this car is
							// ahead.
							if(CurrentWaypointnumber > laps[i].CurrentWaypointnumber){
								
							}else{
								if(CurrentWaypointnumber < laps[i].CurrentWaypointnumber){
									pos ++;
								}else{
									pos ++;
								}
							}
						}
					}else{
						if(laps[i].CurrentLap < CurrentLap){

						}else{
							pos ++;
						}
					}
				}else{
					pos ++;
				}
			}
		}
		return pos;
	}

}
