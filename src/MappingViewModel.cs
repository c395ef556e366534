/*
 * Presents one Mapping as an editable row that works in two modes, chosen by PleiadesName. When
 * the name is empty or "Aucun", the user picks RevitWallLocationLine and a layer, and both are
 * written straight into Mapping. Otherwise IsReadOnlyMode is true, and the wall location, layer
 * name and WallOffset are computed from the layers, thicknesses and location index that
 * SelectPleiadesNameCommand fetched. That command calls a native delegate, copies the unmanaged
 * arrays it returns and frees them afterwards. Each setter re-raises change notifications for
 * every computed property that reads the value it changed.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Brameria.Exceptions;
using Brameria.Wpf;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows;
using System.Linq;

namespace Brameria;
public class MappingViewModel : CheckBoxItemViewModel
{
    /// <summary>
    /// Either a LibraryFunction, which returns only a name, or a LibraryFunctionCompo, which also
    /// returns layers, thicknesses and a location index; a delegate of any other type is never
    /// invoked.
    /// </summary>
    private readonly Delegate libraryFunction;
    private readonly IntPtr mainWindowHandle;
    private string[] _pleiadesLayer = Array.Empty<string>(); // Layer non éditable array

    /// <summary>
    /// Filled by the command with the same count as _pleiadesLayer, in Revit internal length units
    /// converted from centimeters.
    /// </summary>
    private float[] _pleiadesLayerThickness = Array.Empty<float>(); // Épaisseur
    /// <summary>
    /// -1 maps to the "Axe du mur" option, 0 to "Nu fini: Extérieur" and PleiadesLayerCount to "Nu
    /// fini: Intérieur"; values in between mark the boundary after that many layers.
    /// </summary>
    private int _pleiadesWallLocationLine = 0;

    // Reference to the original Mapping
    public Mapping Mapping { get; }

    public ObservableCollection<string> WallLocationOptions { get; }

    public ObservableCollection<string> LayerOptions { get; }

    // Properties from Mapping
    public string RevitName => Mapping.RevitName;

    public string PleiadesName
    {
        get => Mapping.PleiadesName;

        set
        {
            // IsReadOnlyMode is derived from the name, so it is read before the write to detect a
            // mode switch; the dependent properties are re-announced only when the mode actually
            // flips.
            bool oldIsReadOnlyMode = IsReadOnlyMode;
            Mapping.PleiadesName = value;
            OnPropertyChanged(nameof(PleiadesName));

            if (oldIsReadOnlyMode != IsReadOnlyMode)
            {
                OnPropertyChanged(nameof(IsReadOnlyMode));
                OnPropertyChanged(nameof(CalculatedRevitWallLocationLine));
                OnPropertyChanged(nameof(CalculatedLayerName));
                OnPropertyChanged(nameof(WallOffset));
            }
        }
    }

    public int PleiadesLayerCount
    {
        get => _pleiadesLayer.Length;
        set
        {
            // Negative counts become zero; Array.Resize then trims both arrays or pads them with
            // null names and zero thicknesses, so their lengths stay equal.
            if (value < 0)
                value = 0;

            if (_pleiadesLayer.Length != value)
            {
                Array.Resize(ref _pleiadesLayer, value);
                Array.Resize(ref _pleiadesLayerThickness, value);
                OnPropertyChanged(nameof(PleiadesLayerCount));
                OnPropertyChanged(nameof(PleiadesLayer));
                OnPropertyChanged(nameof(PleiadesLayerThickness));
                OnPropertyChanged(nameof(WallOffset));
            }
        }
    }

    public string[] PleiadesLayer
    {
        get => _pleiadesLayer;
        set
        {
            // Null becomes an empty array, so Length and indexing elsewhere never meet null.
            _pleiadesLayer = value ?? Array.Empty<string>();
            OnPropertyChanged(nameof(PleiadesLayer));
            OnPropertyChanged(nameof(PleiadesLayerCount));
            OnPropertyChanged(nameof(CalculatedRevitWallLocationLine));
            OnPropertyChanged(nameof(CalculatedLayerName));
            OnPropertyChanged(nameof(WallOffset));
        }
    }

    public float[] PleiadesLayerThickness
    {
        get => _pleiadesLayerThickness;
        set
        {
            _pleiadesLayerThickness = value ?? Array.Empty<float>();
            OnPropertyChanged(nameof(PleiadesLayerThickness));
            OnPropertyChanged(nameof(WallOffset));
        }
    }

    public int PleiadesWallLocationLine
    {
        get => _pleiadesWallLocationLine;
        set
        {
            if (_pleiadesWallLocationLine != value)
            {
                _pleiadesWallLocationLine = value;
                OnPropertyChanged(nameof(PleiadesWallLocationLine));
                OnPropertyChanged(nameof(CalculatedRevitWallLocationLine));
                OnPropertyChanged(nameof(CalculatedLayerName));
                OnPropertyChanged(nameof(WallOffset));
            }
        }
    }

    public double WallOffset
    {
        get
        {
            if (!IsReadOnlyMode || PleiadesLayerThickness.Length == 0)
                return 0;

            double totalThickness = PleiadesLayerThickness.Sum(t => (double)t);

            switch (PleiadesWallLocationLine)
            {
                case -1: return 0;
                case 0: return totalThickness / 2;
                default:
                    if (PleiadesWallLocationLine == PleiadesLayerCount)
                        return -(totalThickness / 2);

                    double offset = totalThickness / 2;
                    for (int i = 0; i < PleiadesWallLocationLine; i++)
                    {
                        // Stops the loop from reading past the thickness array when the location
                        // index exceeds its length.
                        if (i < PleiadesLayerThickness.Length)
                            offset -= PleiadesLayerThickness[i];
                    }
                    return offset;
            }
        }
    }

    public ICommand SelectPleiadesNameCommand { get; }

    public string CategoryName { get; }

    public string RevitWallLocationLine
    {
        get => Mapping.RevitWallLocationLine;

        set
        {
            Mapping.RevitWallLocationLine = value;
            OnPropertyChanged(nameof(RevitWallLocationLine));

            OnPropertyChanged(nameof(IsLayerEditable));


            // Leaving "Layer" mode clears the stored layer name through RevitLayer, which writes
            // it into Mapping.
            if (!IsLayerEditable)
            {
                RevitLayer = "";
                return;
            }

            // If RevitWallLocationLine is "Layer", select the middle item only if Revit layer options are present
            if (string.Equals(value, "Layer", StringComparison.OrdinalIgnoreCase))
            {
                if (LayerOptions.Count > 0)
                {
                    // Integer division picks the middle entry: both 5 and 4 options give index 2.
                    var middleIndex = LayerOptions.Count / 2;
                    LayerIndex = middleIndex;

                }
            }


        }

    }
    public string RevitLayer
    {
        get => Mapping.RevitLayer;

        set
        {

            Mapping.RevitLayer = value;
            OnPropertyChanged(nameof(RevitLayer));
            // update LayerIndex when layer changes externally
            OnPropertyChanged(nameof(LayerIndex));
        }
    }
    public bool IsLayerEditable => string.Equals(RevitWallLocationLine, "Layer", StringComparison.OrdinalIgnoreCase);

    private int _layerIndex = -1;

    // Index of selected Revit layer
    public int LayerIndex
    {
        get => _layerIndex;
        set
        {
            // Only an index inside LayerOptions, or exactly -1, is stored. Any other value leaves
            // the index and Mapping.RevitLayer unchanged, but the notifications below still fire,
            // so a bound control re-reads the current values.
            if (value >= 0 && value < LayerOptions.Count)
            {
                _layerIndex = value;
                RevitLayer = LayerOptions[_layerIndex];

            }
            else if (value == -1)
            {
                _layerIndex = -1;
                RevitLayer = "";

            }

            OnPropertyChanged(nameof(LayerIndex));
            OnPropertyChanged(nameof(RevitLayer));
        }
    }

    // Calculated properties for read-only mode
    public string CalculatedRevitWallLocationLine
    {
        get
        {
            if (!IsReadOnlyMode)
                return RevitWallLocationLine;

            // Determine wall location line based on PleiadesWallLocationLine
            switch (PleiadesWallLocationLine)
            {
                case -1: return "Axe du mur";
                case 0: return "Nu fini: Extérieur";
                default:
                    if (PleiadesWallLocationLine == PleiadesLayerCount)
                        return "Nu fini: Intérieur";
                    return "Layer";
            }
        }
    }

    public string CalculatedLayerName
    {
        get
        {
            if (!IsReadOnlyMode || !string.Equals(CalculatedRevitWallLocationLine, "Layer", StringComparison.OrdinalIgnoreCase))
                return "";

            int layerIndex = PleiadesWallLocationLine - 1;
            if (layerIndex >= 0 && layerIndex < PleiadesLayer.Length)
            {
                return PleiadesLayer[layerIndex];
            }

            return "";
        }
    }

    // Additional properties
    public bool IsWallCategory => string.Equals(CategoryName, "Murs", StringComparison.OrdinalIgnoreCase);

    public bool IsReadOnlyMode => !string.IsNullOrEmpty(PleiadesName) && !string.Equals(PleiadesName, "Aucun", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// mapping and libraryFunction are required. The entries of layerNames are copied into
    /// LayerOptions, so later changes to the caller's list are not seen.
    /// </summary>
    public MappingViewModel(Mapping mapping, string categoryName, Delegate libraryFunction, IntPtr mainWindowHandle, IList<string> layerNames = null)
    {
        this.libraryFunction = libraryFunction ?? throw new ArgumentNullException(nameof(libraryFunction));
        this.mainWindowHandle = mainWindowHandle;

        CategoryName = categoryName;
        Mapping = mapping ?? throw new ArgumentNullException(nameof(mapping));

        SelectPleiadesNameCommand = new RelayCommand(SelectPleiadesNameCommandExecute);
        WallLocationOptions = new ObservableCollection<string>
            {
                "Axe du mur",
                "Nu fini: Extérieur",
                "Nu fini: Intérieur",
                "Layer"
            };

        LayerOptions = new ObservableCollection<string>();
        if (layerNames != null && layerNames.Any())
        {
            foreach (var name in layerNames)
            {
                LayerOptions.Add(name);
            }
        }
    }

    private void SelectPleiadesNameCommandExecute(object obj)
    {
        // Loads the DLL and hands over the window handle before any native call; it throws
        // UserErrorException when the installation is missing or loading fails.
        PleiadesUtils.SetDelphiApplicationHandle(mainWindowHandle);

        // These defaults are what the properties receive when the delegate is neither type:
        // "Aucun" turns read-only mode off. The LibraryFunction path also ends with location index
        // 0 and keeps the existing layers.
        string pleiadesName = "Aucun";
        int wallLocationLine = 0;
        int count = 0;
        IntPtr layersPtr = IntPtr.Zero;
        IntPtr thicknessesPtr = IntPtr.Zero;

        try
        {
            string[] layers = null;
            float[] thicknesses = null;

            if (libraryFunction is LibraryFunction)
            {
                var function = (LibraryFunction)libraryFunction;
                function.Invoke("Menuiserie", out pleiadesName);
            }
            else if (libraryFunction is LibraryFunctionCompo)
            {
                var function = (LibraryFunctionCompo)libraryFunction;
                function.Invoke("Compo", out pleiadesName, out wallLocationLine, out count, out layersPtr, out thicknessesPtr);

                // Process the layers
                if (layersPtr != IntPtr.Zero && count > 0)
                {
                    layers = new string[count];
                    for (int i = 0; i < count; i++)
                    {
                        // layersPtr points to count consecutive pointers, read one pointer width
                        // apart, each to a null-terminated UTF-16 string.
                        IntPtr stringPtr = Marshal.ReadIntPtr(layersPtr, i * IntPtr.Size);
                        layers[i] = Marshal.PtrToStringUni(stringPtr);
                    }
                    PleiadesLayer = layers;
                }
                else
                {
                    PleiadesLayer = Array.Empty<string>();
                }


                // Process layer thicknesses
                if (thicknessesPtr != IntPtr.Zero && count > 0)
                {
                    thicknesses = new float[count];
                    for (int i = 0; i < count; i++)
                    {
                        // Thicknesses arrive as count consecutive doubles in centimeters and are
                        // converted to Revit internal units (feet), so 20 cm becomes about 0.656
                        // before narrowing to float.
                        var thicknessInInternalUnits = UnitUtils.ConvertToInternalUnits(
                            Marshal.PtrToStructure<double>(thicknessesPtr + i * sizeof(double)),
                            UnitTypeId.Centimeters);

                        thicknesses[i] = (float)thicknessInInternalUnits;
                    }
                    PleiadesLayerThickness = thicknesses;
                }
                else
                {
                    PleiadesLayerThickness = Array.Empty<float>();
                }

                PleiadesLayerCount = PleiadesLayer.Length;
            }
            // Assigned after the layer arrays so that, when the name switches on read-only mode,
            // the computed properties already see the new layers.
            PleiadesName = pleiadesName;
            PleiadesWallLocationLine = wallLocationLine;
        }
        finally
        {
            // Free unmanaged memory
            if (layersPtr != IntPtr.Zero)
            {
                Library.FreeWideStringArray(layersPtr, count);
            }
            if (thicknessesPtr != IntPtr.Zero)
            {
                Library.FreeDoubleArray(thicknessesPtr);
            }
        }
    }
}
