using System.Drawing;
using System.Windows.Forms;

using Beldevel.BRIDEVIK.ResolveObj.RDOSystem;

namespace RDOSystem
{
	/// <summary>
	/// Editor of an RDO system: hosts the RDO manager's graph editor over the system's model,
	/// the data-object types of its candidate assemblies and its resolve context.
	/// </summary>
	public class RDOSystemForm : Form
	{
		private readonly RDOManager.RDOManagementCtrl rdoCtrl = new RDOManager.RDOManagementCtrl();

		public RDOSystemForm(RDOSystemManagement model)
		{
			Text = "RDO System";
			ClientSize = new Size(800, 600);
			rdoCtrl.Dock = DockStyle.Fill;
			Controls.Add(rdoCtrl);
			rdoCtrl.Setup(model.rdo, model.candidateList.GetAvailableTypeListCollection(), model.resolveContext);
		}
	}

	/// <summary>
	/// Images of the RDO system: its icon is a blank placeholder.
	/// </summary>
	internal static class Resource
	{
		public static Bitmap ResourceBitmap
		{
			get { return new Bitmap(32, 32); }
		}
	}
}
