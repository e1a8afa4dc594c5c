/*
 * Turns six configurable KeyCodes into held, down and up flags per key, sampled in
 * InputManager.FixedUpdate. Down and up are therefore edges between consecutive physics steps, not
 * frames. CambioController reads keyUp.down from here.
 */
using UnityEngine;

public class InputKeyDefinition
{
	public bool held;
	/// <summary>
	/// Holds the previous step's state: down is true only on the first step the key is held, and up
	/// only on the first step after release.
	/// </summary>
	bool wasHeld = false;
	public bool down = false;
	public bool up = false;

	public void Reset()
	{
		held = down = up = wasHeld = false;
	}

	public void Read(KeyCode key)
	{
		if(Input.GetKey(key))
		{
			held = true;
			up = false;
			
			if(!wasHeld)
			{
				down = true;
				wasHeld = true;
			}
			else
			{
				down = false;
			}
		}
		else
		{
			held = false;
			if(wasHeld)
			{
				up = true;
			}
			else
			{
				up = false;
			}
			wasHeld = false;
			down = false;
		}
	}
}

public class InputManager : MonoBehaviour
{
	public KeyCode up;
	public KeyCode down;
	public KeyCode left;
	public KeyCode right;
	public KeyCode jump;
	public KeyCode action;
	
	[HideInInspector]
	public InputKeyDefinition keyUp;
	[HideInInspector]
	public InputKeyDefinition keyDown;
	[HideInInspector]
	public InputKeyDefinition keyLeft;
	[HideInInspector]
	public InputKeyDefinition keyRight;
	[HideInInspector]
	public InputKeyDefinition keyJump;
	[HideInInspector]
	public InputKeyDefinition keyAction;
	
	void Awake ()
	{
		keyUp = new InputKeyDefinition();
		keyDown = new InputKeyDefinition();
		keyLeft = new InputKeyDefinition();
		keyRight = new InputKeyDefinition();
		keyJump = new InputKeyDefinition();
		keyAction = new InputKeyDefinition();
		
		keyUp.Reset();
		keyDown.Reset();
		keyLeft.Reset();
		keyRight.Reset();
		keyJump.Reset();
		keyAction.Reset();
		
	}
	
	void FixedUpdate ()
	{
		keyUp.Read(up);
		keyDown.Read(down);
		keyLeft.Read(left);
		keyRight.Read(right);
		keyJump.Read(jump);
		keyAction.Read(action);
		
	}
}
