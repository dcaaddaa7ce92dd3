/*
 * Creates a new part and an edge-breaking profile machining operation, each under a name not
 * already in use, then inserts the operation through the main UI. createMOP picks the part name
 * with PartExists and makes that part active. It then names the operation with MOPexists, checked
 * against the new part's operations. Finally it copies the tool number, diameter, tool profile,
 * stock surface, depth and offset into the supplied profile before inserting it.
 */
using CamBam.CAD;
using CamBam.CAM;
using CamBam.Library;
using CamBam.UI;
using CamBam.Util;
using System;
using System.Windows.Forms;
using CamBam.Geom;
using CamBam.Values;

namespace Break_Edges
{
	internal class Class_Add_New_Profile_Mop
	{
public void createMOP(CADFile file, double V_Cutter_Diameter, double V_Cutter_Cutting_Depth, int V_tool_number, double V_Cutter_Offset, string toolname, int toolType, CAMStyle style, string Selected_Style_Library,CAMStyleLibrary stylelibrary, MOPProfile profile, double stock_surface)
{

			bool part_exists = true;
			int part_suffix = 0;

			// 1) Create a new part
			string m_part_name = "Break Edges Part ";
			// The first check uses the plain name, and each taken name is replaced by a suffixed
			// one. The loop ends at the first free name or after 20 checks.
			while(part_exists & part_suffix < 20)
			{			
				part_suffix=part_suffix+1;
				part_exists = PartExists(file,m_part_name);
				if (part_exists)
				{
					// Two-digit suffix, e.g. part_suffix = 3 gives "Break Edges Part -> 03".
					m_part_name = "Break Edges Part -> "+  part_suffix.ToString("00");
				}
			}

			CamBamUI.MainUI.CADFileTree.SelectedParts.Clear();
			CAMPart new_part = file.CreatePart(m_part_name);
			// The style library and style are set on the part only when a library name was given;
			// otherwise the part keeps its own defaults.
			if (Selected_Style_Library!=null)
      {
        new_part.StyleLibrary = Selected_Style_Library;
        new_part.Style = style.ToString();
      }
			file.ActivePart = new_part;



			// 2.1) Set The Style
			profile.Style = style.ToString();

			// 2.2a) Set the MOP Name
			profile.Name = TextTranslation.Translate("Break Edges ");
			string m_mop_name = profile.Name;
			bool mop_exists = true;
			int mop_suffix = 0;
			while(mop_exists & mop_suffix < 20)
			{			
				mop_suffix=mop_suffix+1;
				// Names are compared only with operations in the new part; a taken name gets a
				// two-digit suffix on the translated base name, e.g. "-01".
				mop_exists = MOPexists(m_mop_name,style,profile, file, new_part);
				if (mop_exists)
				{
					m_mop_name = profile.Name + "-" +  mop_suffix.ToString("00");
				}
			}
			profile.Name = m_mop_name;
			

			// 2.2b) Set the MOP toolnumber
			CBValue<int> tempToolNumber = profile.ToolNumber;
			// The value is read from the property, changed, then assigned back, the same pattern
			// used for every setting below.
			tempToolNumber.SetValue(V_tool_number);
			profile.ToolNumber = tempToolNumber;

			// 3) Create the tool and populate
			// 3.1) Diameter
			CBValue<double> toolDiameter = profile.ToolDiameter;
			toolDiameter.SetValue(V_Cutter_Diameter);
			profile.ToolDiameter = toolDiameter;

			// 3.2) ToolProfile
			int m_ToolProfile=0;
			// Each tool type maps to its own tool profile; any other tool type leaves 0.
			if(toolType==(int) ToolScale.END_MILL)
			{
				m_ToolProfile=(int) ToolProfiles.EndMill;
			}
			else if (toolType==(int) ToolScale.BALLNOSE_MILL)
			{
				m_ToolProfile=(int) ToolProfiles.BallNose;
			}
			else if (toolType==(int) ToolScale.V_MILL)
			{
				m_ToolProfile=(int) ToolProfiles.Vee;
			}
			else if (toolType==(int) ToolScale.BULLNOSE_MILL)
			{
				m_ToolProfile=(int) ToolProfiles.BullNose;
			}
			else if (toolType==(int) ToolScale.ROUTER_MILL)
			{
				m_ToolProfile=(int) ToolProfiles.Engrave;
			}
	    
			CBValue<ToolProfiles> toolProfile = profile.ToolProfile;
			toolProfile.SetValue(m_ToolProfile);
			profile.ToolProfile = toolProfile;
			
			// 4. Now set the Start depth of the stock
			CBValue<double> stockSurface = profile.StockSurface;      
			stockSurface.SetValue(stock_surface);
			profile.StockSurface = stockSurface;

			// 5. Now set the Cutting depth
			CBValue<double> cuttingdepth = profile.TargetDepth;
			// The depth is stored as a negative value, so a cutting depth of 0.5 gives a target
			// depth of -0.5.
			cuttingdepth.SetValue(-V_Cutter_Cutting_Depth);
			profile.TargetDepth = cuttingdepth;


			// 6. Now set the tool offset
			CBValue<double> tooloffset = profile.RoughingClearance;
			// The offset is written only for inside profiles, and as its negative (2 gives -2); on
			// any other side RoughingClearance keeps the value it already had.
			if(profile.InsideOutside.Value==InsideOutsideOptions.Inside)
			{
				tooloffset.SetValue(-V_Cutter_Offset);
			}
			profile.RoughingClearance = tooloffset;


			// 7. Insert the MOP
			try
			{
				CamBamUI.MainUI.InsertMOP(profile);
			}
			catch(Exception)
			{
				// If insertion throws, a message is shown and the method returns normally without
				// rethrowing.
				MessageBox.Show(TextTranslation.Translate("Using Defaults:"));
			}

}





		//*****************************************************************************
		// Check if MOP exists already
		//****************************************************************************						
		public bool MOPexists( string name, CAMStyle style, MOPProfile profile,CADFile file, CAMPart new_part)
 		{
			bool m_exists = false;
			MachineOps m_ops = new_part.MachineOps;
			// Every operation is scanned with no early exit; the result is true if any name
			// matches exactly.
			foreach (MachineOp m_op in m_ops) 
			{
					if(m_op.Name.Equals(name))
					{
						m_exists = true;
					}
			}	
			return m_exists;
 		}			
		
					
		//*****************************************************************************
		// Check if Part exists already
		//****************************************************************************						
		public bool PartExists( CADFile file, string partname)
 		{
			bool m_exists = false;
			CAMParts m_parts = file.Parts;
			// Every part is scanned; the result is true if any part name matches exactly.
			foreach (CAMPart m_part in m_parts) 
			{
				if(m_part.Name.Equals(partname))
				{
					m_exists = true;
				}
			}	
			return m_exists;
 		}			

	}
}
