/*
 * Moves its object once in Start to an offset from a screen edge, given in pixels by posdyn: x
 * from the left, y from the bottom, z from the right and w from the top. Each nonzero component
 * converts one screen coordinate with Camera.main.ScreenToWorldPoint and copies only that axis,
 * leaving the others untouched. Offsets are used as is when Global.CamSize is 768 and are divided
 * by Global.changesizescreen otherwise. The right and top cases run last, so they override left
 * and bottom when both are set.
 */
using UnityEngine;


public class ObjectScreenReposition : MonoBehaviour {
	/// <summary>
	/// A zero component means no move on that axis, so an exact edge offset of 0 cannot be
	/// requested.
	/// </summary>
	[SerializeField]
	private Vector4 posdyn = Vector4.zero;
	void Start()
	{
			
				if(PosDyn.x!=0)
				{float x=PosDyn.x;
					
					if(Global.CamSize==768)
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(x,5,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(NewPos.x,this.transform.position.y,this.transform.position.z);
					}else
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(x/Global.changesizescreen,5,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(NewPos.x,this.transform.position.y,this.transform.position.z);
					}
					
				}
				if(PosDyn.y!=0)
				{
					float y=PosDyn.y;
					if(Global.CamSize==768)
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(5,y,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(this.transform.position.x,NewPos.y,this.transform.position.z);
					}else
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(5,y/Global.changesizescreen,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(this.transform.position.x,NewPos.y,this.transform.position.z);
					}
				}
				// Only the offset is scaled: width 1280, z 100 and divisor 2 give screen x 1230.
				if(PosDyn.z!=0)
				{float z=PosDyn.z;
					
					if(Global.CamSize==768)
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width-z,5,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(NewPos.x,this.transform.position.y,this.transform.position.z);
					}else
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width-z/Global.changesizescreen,5,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(NewPos.x,this.transform.position.y,this.transform.position.z);
					}
				}
				if(PosDyn.w!=0)
				{
					float w=PosDyn.w;
					if(Global.CamSize==768)
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(5,Screen.height-w,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(this.transform.position.x,NewPos.y,this.transform.position.z);
					}else
					{
						Vector3 NewPos=Camera.main.ScreenToWorldPoint(new Vector3(5,Screen.height-w/Global.changesizescreen,Camera.main.nearClipPlane));
						this.transform.position=new Vector3(this.transform.position.x,NewPos.y,this.transform.position.z);
					}
				}
		}
	#region Public Properties
	public Vector4 PosDyn
	{
		get
		{
			return posdyn;
		}
		set
		{
			posdyn = value;
		}
	}
	
	#endregion
}
