/*
 * Plain data record pairing a menu name with atlas and reference name lists.
 */
using System;

public class UIDependencyItem
{
	public String menuName;
	public String[] atlasList;
	public String[] refList;
}
