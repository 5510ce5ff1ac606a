// Stand-in for the TattooPaint asset, a small working replacement: a blank canvas the size of the
// pattern, and a round brush of paintColor painted at the machine's position while it is pressed.
using UnityEngine;

namespace unitycoder_TattooPaint
{
	public class TattooPaint : MonoBehaviour
	{
		public Transform paintMachine;
		public GameObject tattooObject;
		public Texture2D[] customPatterns = new Texture2D[1];
		public bool isInitialized;
		public Color paintColor = Color.black;
		public bool machinePressed;
		public int brushRadius = 3;
		Texture2D canvas;

		public void InitializeEverything()
		{
			canvas = new Texture2D(customPatterns[0].width, customPatterns[0].height) { name = "Canvas" };
			tattooObject.GetComponent<Renderer>().material.mainTexture = canvas;
		}

		// One canvas pixel per local unit of the tattoo, with the canvas centred on it.
		void Update()
		{
			if (!isInitialized || !machinePressed || tattooObject == null || canvas == null)
				return;
			Transform tattoo = tattooObject.transform;
			Vector3 offset = paintMachine.position - tattoo.position;
			int cx = canvas.width / 2 + (int)(offset.x / tattoo.lossyScale.x);
			int cy = canvas.height / 2 + (int)(offset.y / tattoo.lossyScale.y);
			for (int x = cx - brushRadius; x <= cx + brushRadius; x++)
			{
				for (int y = cy - brushRadius; y <= cy + brushRadius; y++)
				{
					if (x >= 0 && y >= 0 && x < canvas.width && y < canvas.height && (x - cx) * (x - cx) + (y - cy) * (y - cy) <= brushRadius * brushRadius)
						canvas.SetPixel(x, y, paintColor);
				}
			}
		}
	}
}
