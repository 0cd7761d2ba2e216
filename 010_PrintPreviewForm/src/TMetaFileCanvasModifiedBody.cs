// The constructors of TMetaFileCanvasModified that the part's files leave out: a metafile canvas that draws
// at a set resolution, or one that carries its creator's name and a description.
using System;
using System.Drawing;
using Borland.Vcl;

namespace PrintPreviewForm
{
	public partial class TMetaFileCanvasModified
	{
		/// <summary>One unit on this canvas is 1/hResolutie inch, whatever the reference device's resolution.</summary>
		public TMetaFileCanvasModified(TMetafile AMetafile, IntPtr ReferenceDevice, int hResolutie)
			: base(AMetafile, ReferenceDevice)
		{
			Graphics G = THandles.Get<Graphics>(Handle);
			G.ScaleTransform(G.DpiX / hResolutie, G.DpiY / hResolutie);
		}

		public TMetaFileCanvasModified(TMetafile AMetafile, IntPtr ReferenceDevice, string CreatedBy, string Description, TMetafileCanvas.__n9598f66a9c9815cfb7198fd8 Mode)
			: base(AMetafile, ReferenceDevice, CreatedBy, Description, Mode)
		{
		}
	}
}
