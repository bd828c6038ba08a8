/*
 * Pairs a path's text with its surface form; both fields are public and stay mutable after
 * construction.
 */
using PVTPResolveObjects;

internal class PathSurfaceHolder
{
	public string PathText;
	public PathToSurfaceForm SurfaceForm;

	public PathSurfaceHolder(string pathText, PathToSurfaceForm surfaceForm)
	{
		PathText = pathText;
		SurfaceForm = surfaceForm;
	}
}
