/*
 * A two-state, byte-sized flag that separates checked from unchecked.
 */
namespace CheckAllButton
{
 using Borland.Delphi;
 using Borland.Vcl;
 
 [Borland.Delphi.TUnitNameAttribute("CheckAllButton")]
 public enum ECheckedState : byte
 {
      csChecked = 0,
      csUnchecked = 1,
 }
}
