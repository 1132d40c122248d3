// Stand-in for the dfGUI UI library: the state of the controls that the menus set; nothing drawn.
using System;
using UnityEngine;

public class dfControl : MonoBehaviour
{
	public bool IsVisible = true, IsInteractive = true;
	public int ZOrder;
	public float Opacity = 1, Width, Height;
}

public class dfButton : dfControl
{
	public Color NormalBackgroundColor = Color.white;
}

public class dfLabel : dfControl { }

public class dfPanel : dfControl { }

public class dfMouseEventArgs { }

/// <summary>A carousel whose items are the children of its object.</summary>
public class dfCoverflow : MonoBehaviour
{
	int index;
	public int selectedIndex
	{
		get => index;
		set => index = Math.Max(0, Math.Min(value, transform.children.Count - 1));
	}
}
