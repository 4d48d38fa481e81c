using UnityEngine;

/// <summary>
/// Shows the average frame rate over each updateInterval on FPSLabel.
/// </summary>
public class HUDFPS : MonoBehaviour
{	
	public UILabel FPSLabel; // 에디터에서 연결해야 한다.
	public  float updateInterval = 0.5F; // 0.5초
	
	private float accum   = 0; // FPS 누적치
	private int   frames  = 0; // 그려진 프레임 횟수
	private float timeleft; // 갱신까지 남은 시간
	
	void Start()
	{
		timeleft = updateInterval; 
		
	}
	// Update is called once per frame
	void Update ()
	{
	      timeleft -= Time.deltaTime; 
	      // Adds this frame's rate scaled by timeScale. For example, 30 frames of 0.0167s give
	      // about 60 FPS.
	      accum += Time.timeScale/Time.deltaTime; 
	      ++frames; 
	
	      // 지정한 시간 간격에 도달했을때 FPS 값을 갱신한다.
	      if( timeleft <= 0.0 ) { 
	         float fps = accum/frames; 
	         string format = System.String.Format("{0:F2} FPS",fps); FPSLabel.text = format;
	
			timeleft = updateInterval; 
	         accum = 0.0f; 
	         frames = 0; 
	      } 
	   }

	
}
