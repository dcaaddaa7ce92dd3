namespace Break_Edges
{
	// The tool types of Form1's tooltype codes.
	internal enum ToolScale
	{
		END_MILL = 1,
		BALLNOSE_MILL = 2,
		BULLNOSE_MILL = 3,
		V_MILL = 4,
		ROUTER_MILL = 5
	}
}
