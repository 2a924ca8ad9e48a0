/*
 * Marker that a Matcher stores in place of a null actual value.
 */
using System;

[Serializable]
public class Null
{
	public Null()
	{
	}
}
