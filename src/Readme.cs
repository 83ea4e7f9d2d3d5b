/*
 * Asset data for a readme: icon, titles, text sections with link text and URLs, a layout flag and
 * maximum icon width.
 */
using UnityEngine;

public class Readme : ScriptableObject
{
	public Texture2D icon;
	public string title;
	public string titlesub;
	public Section[] sections;
	public bool loadedLayout;

	public float iconMaxWidth = 128f;

	[System.Serializable]
	public class Section
	{
		public string heading, text, linkText, url;
	}
}
