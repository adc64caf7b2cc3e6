/*
 * Plain record holding an id, a flag and a ten-slot message array.
 */
using UnityEngine;

public class MessageList {
	public bool itWas;
	public int id;
	public string[] Message=new string[10];
}
