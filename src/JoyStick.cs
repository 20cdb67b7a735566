/*
 * Floating joystick on an NGUI widget. The first press moves the background and knob to the touch
 * and records that touch's ID. Drags move the knob, pinned to a radius, and OffsetXY reports the
 * offset in units of that radius. When a drag passes the radius, FixedUpdate eases the origin
 * toward the finger. Releasing that touch, or SetActiveRecursively, fades the widget to alpha 0.01
 * and zeroes the output.
 */
using UnityEngine;

public class JoyStick : ZTouchBase 
{
	UIWidget root;

		bool isInPressed = false;
		int touchId;
		
		public Transform joyMoveImage;
		public Transform joyBackground;
		float maxOffsetLength;
		Vector3 sizeWorld;
		bool isInited = false;
		bool isReset = true;

		[SerializeField]
		protected Vector3 originPos;
		protected Vector3 offsetFromOrigin;
		protected Vector2 offsetXY;
		protected Vector3 currentTouchPosition;
		bool needAdaptiveOrigin;
		public Vector2 OffsetXY
		{
				get
				{
						// Past the radius the vector is normalized, so callers never get a length
						// above 1.
						if (offsetXY.magnitude > 1)
						{
								return offsetXY.normalized;
						}
						return offsetXY;
				}
		}
		private void Start()
		{
				root = GetComponent<UIWidget>();
				root.alpha = 0.01f;
		}
		void initOffset()
		{
				var camera = UICamera.current.cachedCamera;
				if (joyBackground == null || camera == null)
				{
						return;
				}
				isInited = true;

				var imageHeight = joyBackground.GetComponent<UISprite>().height;
				var minXY = camera.ScreenToWorldPoint(Vector3.zero);
				var maxXY = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height));
				sizeWorld = maxXY - minXY;

				// Scales the sprite height from a 480-unit reference to the camera's world height,
				// halves it to a radius, then takes 80%: height 200 and world height 2 give
				// 200*2/480/2*0.8 ≈ 0.333.
				maxOffsetLength = imageHeight * (Mathf.Abs(sizeWorld.y) / 480) / 2 * 0.8f;
		}

		void OnPress(bool pressed)
		{
				if (!isInited)
				{
						initOffset();
				}
				// initOffset leaves isInited false when the camera or background is missing, so
				// input is ignored until it succeeds.
				if (!isInited)
				{
						return;
				}
				if (pressed)
				{
						if (!isInPressed)
						{
								currentTouchPosition = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
								root.alpha = 1;
								originPos = currentTouchPosition;
								joyBackground.position = currentTouchPosition;
								joyMoveImage.position = currentTouchPosition;
								UpdateVector3FromOrigin();
								touchId = UICamera.currentTouchID;
								isInPressed = true;
						}
				}
				else if (touchId == UICamera.currentTouchID && isInPressed == true)
				{
						// Only a release from the touch that started the press resets the stick.
						root.alpha = 0.01f;
						joyMoveImage.position = Vector3.zero;
						needAdaptiveOrigin = false;
						offsetXY = Vector3.zero;
						touchId = -1;
						isInPressed = false;
				}
		}

		void OnDrag(Vector2 delta)
		{
				if (!isInited)
				{
						return;
				}
				currentTouchPosition = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
				joyMoveImage.position = checkPos();
		}

		Vector3 checkPos()
		{
				UpdateVector3FromOrigin();

				if (offsetXY.magnitude > 1)
				{
						// The knob stays on the rim while FixedUpdate drags the origin after the
						// finger.
						needAdaptiveOrigin = true;
						return originPos + offsetFromOrigin.normalized * maxOffsetLength;
				}
				else
				{
						return currentTouchPosition;
				}

		}
		void updateOrigin()
		{
				// Each step moves the origin by a Time.deltaTime fraction toward the point one
				// radius behind the finger.
				originPos = Vector3.Lerp(originPos, currentTouchPosition - offsetFromOrigin.normalized * maxOffsetLength, Time.deltaTime);
				joyBackground.position = originPos;
		}
		void UpdateVector3FromOrigin()
		{
				offsetFromOrigin = currentTouchPosition - originPos;
				offsetXY.Set(offsetFromOrigin.x, offsetFromOrigin.y);
				// Division by maxOffsetLength makes 1 equal the full radius.
				offsetXY /= maxOffsetLength;
		}

		public void FixedUpdate()
		{
				if (needAdaptiveOrigin)
				{
						if (offsetXY.magnitude > 1)
						{
								updateOrigin();
						}
						else
						{
								UpdateVector3FromOrigin();
								needAdaptiveOrigin = false;
						}
				}
		}
		public override void SetActiveRecursively(bool isActive)
		{
				root.alpha = 0.01f;
				joyMoveImage.position = Vector3.zero;
				needAdaptiveOrigin = false;
				offsetXY = Vector3.zero;
				isInPressed = false;
				touchId = -1;
				base.SetActiveRecursively(isActive);
		}
}
