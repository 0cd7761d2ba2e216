/*
 * Opens the material library dialog modally on private copies of the caller's materials and
 * initial indices. When the user confirms with OK, it hands back fresh copies through the ref
 * parameters. When the dialog is closed any other way, the caller's list and array are left
 * untouched. The form is created and configured, its temporary arrays are filled, DlgSetup runs,
 * and the form is freed whatever the outcome. The overloads accept the alias parameter type or
 * omit the index array, and all of them delegate to the first overload.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Galretia;

namespace MaterialLibraryInterface
{
    /// <summary>
    /// Callback shape that takes one material and answers with a Boolean.
    /// </summary>
    [TUnitName("MaterialLibraryInterface")]
    public delegate Boolean TUsedMaterialFinder(TMaterial material);
}

namespace MaterialLibraryInterface.Units
{
    public sealed class MaterialLibraryInterface
    {
        static MaterialLibraryInterface()
        {
        }

        /// <summary>
        /// Mimics Delphi SetLength: it always allocates a new array, clamps a negative length to 0
        /// and keeps the first min(old, new) elements. For example, [4,7,9] with length 2 becomes
        /// [4,7], and with length 5 becomes [4,7,9,0,0]. A null input yields a zero-filled array,
        /// never null.
        /// </summary>
        private static void SetLength<T>(ref T[] array, int length)
        {
            T[] newArray = new T[length < 0 ? 0 : length];
            if (length > 0 && array != null)
            {
                Array.Copy(array, newArray, Math.Min(array.Length, length));
            }
            array = newArray;
        }

        /// <summary>
        /// Returns true only when the dialog ends with mrOk, and only in that case are both ref
        /// arguments replaced. ListWithMaterial must be non-null, while a null index array counts
        /// as empty.
        /// </summary>
        public static bool ShowMaterialLibraryForm(ref TAdvList ListWithMaterial, ref Int32[] ListWithInitialIndexOfMaterial, TMaterialLibraryFormParameters parameters, TGalretiaParameters unitParameters)
        {
            Int32 i = 0;
            TMaterial tempMaterial = null;
            Boolean Result = false;
            // The Application owns the form, and the finally block frees it explicitly.
            TMaterialLibraryForm MaterialLibraryForm = new TMaterialLibraryForm(Borland.Vcl.Units.Forms.Application);
            try
            {
                MaterialLibraryForm.unitParameters = unitParameters;
                MaterialLibraryForm.language = parameters.language;
                MaterialLibraryForm.initialDir = parameters.initialDir;
                MaterialLibraryForm.steelNorm = parameters.steelNorm;
                MaterialLibraryForm.concreteNorm = parameters.concreteNorm;
                MaterialLibraryForm.timberNorm = parameters.timberNorm;
                MaterialLibraryForm.steelNAD = parameters.steelNAD;
                MaterialLibraryForm.concreteNAD = parameters.concreteNAD;
                MaterialLibraryForm.timberNAD = parameters.timberNAD;
                MaterialLibraryForm.steelNormsUsed = parameters.steelNormsUsed;
                MaterialLibraryForm.concreteNormsUsed = parameters.concreteNormsUsed;
                MaterialLibraryForm.timberNormsUsed = parameters.timberNormsUsed;
                MaterialLibraryForm.fromPowerConnect = parameters.fromPowerConnect;
                MaterialLibraryForm.materialFinderFunction = parameters.materialFinder;                
                

                // The array is sized through a local and then written back, because a property
                // cannot be passed by ref.
                TMaterialLibraryForm _recvar1 = MaterialLibraryForm;
                var _recvar2 = MaterialLibraryForm.TempListWithMaterial;
                SetLength(ref _recvar2, ListWithMaterial.Count);
                _recvar1.TempListWithMaterial = _recvar2;
                int _for1 = 0;
                int _to1 = ListWithMaterial.Count - 1;
                i = _for1;
                // For an empty list _to1 is -1, so the copy loop is skipped; the ++ below turns
                // the inclusive bound into the do-while's exclusive stop value.
                if (_to1 >= i)
                {
                    _to1++;
                    do
                    {
                        tempMaterial = (TMaterial)ListWithMaterial[i];
                        // The form gets its own copies, so edits made in the dialog never reach
                        // the caller's objects unless the user confirms.
                        MaterialLibraryForm.TempListWithMaterial[i] = new TMaterial(null);
                        MaterialLibraryForm.TempListWithMaterial[i].Assign(tempMaterial, true);
                        i++;
                    } while (i != _to1);
                }

                TMaterialLibraryForm _recvar3 = MaterialLibraryForm;
                var _recvar4 = MaterialLibraryForm.TempListWithInitialIndex;
                // A null index array gives an empty form array rather than a failure.
                SetLength(ref _recvar4, (ListWithInitialIndexOfMaterial != null) ? ListWithInitialIndexOfMaterial.Length : 0);
                _recvar3.TempListWithInitialIndex = _recvar4;
                int _for2 = 0;
                int _to2 = ((ListWithInitialIndexOfMaterial != null) ? ListWithInitialIndexOfMaterial.Length : 0) - 1;
                i = _for2;
                if (_to2 >= i)
                {
                    _to2++;
                    do
                    {
                        MaterialLibraryForm.TempListWithInitialIndex[i] = ListWithInitialIndexOfMaterial[i];
                        i++;
                    } while (i != _to2);
                }

                // Runs only after every setting and both temporary arrays have been filled in.
                MaterialLibraryForm.DlgSetup();
                // Any result other than mrOk skips the write-back and leaves Result false.
                if (MaterialLibraryForm.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
                {
                    // The caller's old list is freed, and a new one is handed back through ref, so
                    // other references to the old list must not be used afterwards.
                    TObjectHelper.Free(ListWithMaterial);
                    ListWithMaterial = new TAdvList();
                    int _for3 = 0;
                    int _to3 = ((MaterialLibraryForm.TempListWithMaterial != null) ? MaterialLibraryForm.TempListWithMaterial.Length : 0) - 1;
                    i = _for3;
                    if (_to3 >= i)
                    {
                        _to3++;
                        do
                        {
                            // The form's materials are copied again, so the returned list holds
                            // objects of its own rather than the form's.
                            tempMaterial = new TMaterial(null);
                            tempMaterial.Assign(MaterialLibraryForm.TempListWithMaterial[i], true);

                            ListWithMaterial.Add(tempMaterial);
                            i++;
                        } while (i != _to3);
                    }

                    int[] _recvar8 = MaterialLibraryForm.TempListWithInitialIndex;
                    int cLength = (_recvar8 != null) ? _recvar8.Length : 0;
                    // The caller's index array is resized to the form's length, which can differ
                    // from the length passed in.
                    SetLength(ref ListWithInitialIndexOfMaterial, cLength);
                    int _for4 = 0;
                    int _to4 = ((MaterialLibraryForm.TempListWithInitialIndex != null) ? MaterialLibraryForm.TempListWithInitialIndex.Length : 0) - 1;
                    i = _for4;
                    if (_to4 >= i)
                    {
                        _to4++;
                        do
                        {
                            ListWithInitialIndexOfMaterial[i] = MaterialLibraryForm.TempListWithInitialIndex[i];
                            i++;
                        } while (i != _to4);
                    }
                    Result = true;
                }
            }
            finally
            {
                // Runs on every path, including when an exception occurs, so the form never
                // outlives the call.
                MaterialLibraryForm.Free();
            }
            return Result;
        }
        /// <summary>
        /// Overload for the alias parameter type; it converts the value to TGalretiaParameters and
        /// hands off to the main overload.
        /// </summary>
        public static bool ShowMaterialLibraryForm(ref TAdvList ListWithMaterial, ref Int32[] ListWithInitialIndexOfMaterial, TMaterialLibraryFormParameters parameters, [TAliasType(typeof(TGalretiaParameters.__nd384a5ccc16185df25550ef2))] TGalretiaParameters.__nd384a5ccc16185df25550ef2 unitParameters)
        {
               return ShowMaterialLibraryForm(ref ListWithMaterial, ref ListWithInitialIndexOfMaterial, parameters, unitParameters.__n1049ec8bca7661586f504ffd() as TGalretiaParameters);
        }
        /// <summary>
        /// Overload for callers without initial indices: it passes an empty array and discards
        /// whatever indices the dialog returns.
        /// </summary>
        public static bool ShowMaterialLibraryForm(ref TAdvList ListWithMaterial, TMaterialLibraryFormParameters parameters, TGalretiaParameters unitParameters)
        {
            Boolean i = false;
            int[] localListWithInitialIndexOfMaterial = default(int[]);
            SetLength(ref localListWithInitialIndexOfMaterial, 0);
            i = ShowMaterialLibraryForm(ref ListWithMaterial, ref localListWithInitialIndexOfMaterial, parameters, unitParameters);
            return i;
        }
        /// <summary>
        /// Combines both conveniences: it converts the alias parameter to TGalretiaParameters and
        /// passes an empty index array.
        /// </summary>
        public static bool ShowMaterialLibraryForm(ref TAdvList ListWithMaterial, TMaterialLibraryFormParameters parameters, [TAliasType(typeof(TGalretiaParameters.__nd384a5ccc16185df25550ef2))] TGalretiaParameters.__nd384a5ccc16185df25550ef2 unitParameters)
        {
            Boolean i = false;
            int[] localListWithInitialIndexOfMaterial = default(int[]);
            SetLength(ref localListWithInitialIndexOfMaterial, 0);
            i = ShowMaterialLibraryForm(ref ListWithMaterial, ref localListWithInitialIndexOfMaterial, parameters, unitParameters.__n1049ec8bca7661586f504ffd() as TGalretiaParameters);
            return i;
        }
    }
}
