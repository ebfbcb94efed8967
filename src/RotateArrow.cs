/*
 * Turns two on-screen arrow textures into a steering value that other scripts read through the
 * static SteeringEular. OnGUI draws the arrows and recomputes their rectangles on every GUI pass.
 * Update tests touches against those rectangles and tracks which finger started the press. While
 * an arrow is held, the value moves by 0.1 per frame toward that side, within roughly -1 to 1.
 */
using UnityEngine;

public class RotateArrow : MonoBehaviour {
		public Texture2D lefttex;
		public Texture2D Right;
		Rect LeftRect;
		Rect RightRect;
		float steering;
		bool rightPressed;
		bool leftPressed;
		int steeringFinger = -1;
		/// <summary>
		/// Reset in Start because static values survive a scene reload.
		/// </summary>
		public static float SteeringEular;


		void Start () {
				SteeringEular = 0;
		}
		
		// Update is called once per frame
			void Update()
			{
					for (int j = 0; j < Input.touchCount; ++j)
					{
							Touch touch = Input.GetTouch(j);
							// Touch y grows upward and GUI y grows downward, so y is flipped to
							// match the rectangles.
							Vector3 Pos = new Vector3(touch.position.x, Screen.height - touch.position.y);
				
							if (touch.phase == TouchPhase.Began)
				{
							
								// Touching LeftRect drives the value down, and RightRect drives
								// it up.
								if (LeftRect.Contains(Pos))
								{
										leftPressed = true;
										rightPressed = false;
										steeringFinger = touch.fingerId;
								}
								if (RightRect.Contains(Pos))
								{
										rightPressed = true;
										leftPressed = false;
										steeringFinger = touch.fingerId;
										
								}
								
						}
						// Releasing over either arrow, or lifting the finger that pressed one,
						// centres the steering at once.
						if (touch.phase == TouchPhase.Ended)
						{
								if (LeftRect.Contains(Pos) || touch.fingerId == steeringFinger)
								{
										leftPressed = false;
										steering = 0;
										SteeringEular = 0;
								}
								if (RightRect.Contains(Pos) || touch.fingerId == steeringFinger)
								{
										rightPressed = false;
										steering = 0;
										SteeringEular = 0;
								}
						
						}
				
					}
				
					// The step is applied once per frame, so the rate depends on the frame rate:
					// about ten frames take the value from 0 to 1.
					if (rightPressed)
					{
							if (steering <= 1.0f)
							{
									steering += 0.1f;
									SteeringEular = steering;
							}
						
					}
					if (leftPressed)
					{
							if (steering > -1.0f)
							{
									steering -= 0.1f;
									SteeringEular = steering;
							}
					
						
					}
			}
		void OnGUI()
		{
				// Because the rectangles are set here, Update sees zero-size rectangles until the
				// first GUI pass.
				LeftRect=new Rect(Screen.width-(Utils.getX(780)), Screen.height -Utils.getY(150), lefttex.width, lefttex.height);
				GUI.DrawTexture(LeftRect, lefttex);
				RightRect=new Rect(Screen.width - (Utils.getX(650)), Screen.height -Utils.getY(150), Right.width, Right.height);
				
				GUI.DrawTexture(RightRect, Right); 
		}
}
