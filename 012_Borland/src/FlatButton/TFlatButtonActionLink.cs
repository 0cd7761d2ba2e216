/*
 * Links a TFlatButton to a TCustomAction. The action's checked state, group index and image are
 * pushed to the button only while each Is*Linked check passes. AssignClient keeps a typed
 * reference to the button, and each Set* method asks its matching Is*Linked method before touching
 * FClient. FImageIndex starts at -1 and tracks the image index last accepted from the action.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace FlatButton
{
    [TUnitName("FlatButton")]
    public partial class TFlatButtonActionLink : Borland.Vcl.TControlActionLink
    {
        protected internal TFlatButton FClient;
        protected internal int FImageIndex;

        protected internal override void AssignClient(object AClient)
        {
            base.AssignClient(AClient);
            // A client that is not a TFlatButton makes this cast throw.
            FClient = (FlatButton.TFlatButton)AClient;
        }

        protected internal override bool IsCheckedLinked()
        {
            bool Result;
            // Linked only when the base check passes, the button has a nonzero group index and
            // AllowAllUp, and its Down already equals the action's Checked.
            Result = base.IsCheckedLinked() && FClient.GroupIndex != 0 && FClient.AllowAllUp && FClient.Down == ((Borland.Vcl.TCustomAction)(base.Action)).Checked;
            return Result;
        }
        protected internal override bool IsGroupIndexLinked()
        {
            bool Result;
            // A missing client counts as not linked, so SetGroupIndex does nothing.
            Result = (FClient != null) && FClient.GroupIndex == ((Borland.Vcl.TCustomAction)(base.Action)).GroupIndex;
            return Result;
        }
        protected internal override bool IsImageIndexLinked()
        {
            bool Result;
            Result = base.IsImageIndexLinked() && FImageIndex == ((Borland.Vcl.TCustomAction)(base.Action)).ImageIndex;
            return Result;
        }
        protected internal override void SetGroupIndex(int Value)
        {
            if (IsGroupIndexLinked()) 
                FClient.GroupIndex = Value;
        }
        protected internal override void SetChecked(bool Value)
        {
            if (IsCheckedLinked()) 
                FClient.Down = Value;
        }
        protected internal override void SetImageIndex(int Value)
        {
            if (IsImageIndexLinked())
            {
                FImageIndex = Value;
                // The image is copied only for an index in 0..Count-1. With 3 images, index 2
                // copies and index 3 or -1 clears the glyph. Without an action list or image list,
                // only FImageIndex changes.
                if ((((Borland.Vcl.TCustomAction)(base.Action)).ActionList != null) && (((Borland.Vcl.TCustomAction)(base.Action)).ActionList.Images != null))
                {
                    if (FImageIndex >= 0 && FImageIndex < ((Borland.Vcl.TCustomAction)(base.Action)).ActionList.Images.Count) 
                        FClient.CopyImage(((Borland.Vcl.TCustomAction)(base.Action)).ActionList.Images, Value);
                    else                                                                                                       
                        FClient.Glyph = null;
                }
            }
        }
    
        public TFlatButtonActionLink(object AClient)
            : base(AClient)
        {
            // -1 means no image has been taken from the action yet.
            FImageIndex = -1;
        }
    
        static TFlatButtonActionLink()
        {
            // Makes sure the FlatButton unit's class constructor has run before this class is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlatButton.Units.FlatButton).TypeHandle);
        }
    }
}
