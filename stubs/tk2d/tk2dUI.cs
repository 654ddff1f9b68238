// Stand-in for 2D Toolkit's UI: a button item that sends its message names to its target when clicked,
// and a scrollable area that keeps its content length.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = string.Empty;
	public string SendMessageOnReleaseMethodName = string.Empty;
	public string SendMessageOnClickMethodName = string.Empty;

	/// <summary>A person's click: down, release, then click, each sent to the target with this item.</summary>
	public void SimulateClick()
	{
		send(SendMessageOnDownMethodName);
		send(SendMessageOnReleaseMethodName);
		send(SendMessageOnClickMethodName);
	}

	void send(string method)
	{
		if (sendMessageTarget != null && !string.IsNullOrEmpty(method))
			sendMessageTarget.SendMessage(method, this);
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	/// <summary>
	/// This is a plain field here, whereas in 2D Toolkit setting ContentLength also updates the
	/// scroll bar and content.
	/// </summary>
	public float ContentLength;
}
