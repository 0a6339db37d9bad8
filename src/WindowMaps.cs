/*
 * Map selection window that builds NumberOfMaps map widgets in nested NGUI grids when its
 * parameter is read. Maps are grouped in rows of 5, with 3 rows per column, so every 15 maps start
 * a new vertical grid under RootGrid. Each widget gets a map id of PrefixMap plus its 1-based
 * index. Hiding calls the argument's Close to restore the menu.
 */
using UnityEngine;

public class WindowMaps : NGUIWindow
{
    public int NumberOfMaps;

    public MapWidget MapWidgetPrefab;
    public UIGrid RootGrid;

    public string PrefixMap = "map";

    #region Parameter

    public IWindowMapsArg Parameter
    {
        get
        {
            return (IWindowMapsArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    #endregion

    #region ReadedParameter

    protected override void ReadParameter()
    {
        base.ReadParameter();

        this.CreateMapWidgets();
    }

    #endregion

    private void CreateMapWidgets()
    {
        UIGrid verticalUiGrid = null;
        UIGrid horizontalUiGrid = null;

        for (int i = 0; i < NumberOfMaps; ++i)
        {
            // E.g. i = 0 to 14 share the first vertical grid and i = 15 starts a second. Rows
            // start at i = 0, 5, 10, 15 and so on, so i = 7 becomes map 8 in the second row.
            if (i % 15 == 0)
            {
                // 1950 equals 5 cells of 390, the width of one full row.
                verticalUiGrid = CreateNewUiGrid(this.RootGrid, UIGrid.Arrangement.Vertical, 1950.0f, 320.0f);
            }

            if (i % 5 == 0)
            {
                horizontalUiGrid = CreateNewUiGrid(verticalUiGrid, UIGrid.Arrangement.Horizontal, 390.0f, 0.0f);
            }

            CreateMapWidget(horizontalUiGrid, i + 1);
        }
    }

    void CreateMapWidget(UIGrid parent, int index)
    {
        var mapWidget = Instantiate(this.MapWidgetPrefab) as MapWidget;
        mapWidget.transform.parent = parent.transform;
        mapWidget.transform.localPosition = Vector3.zero;
        mapWidget.transform.localScale = Vector3.one;
        mapWidget.transform.localRotation = Quaternion.identity;

		// With the default prefix, index 3 gives the id "map3"; FindObjectOfType runs once per
		// widget.
		mapWidget.Parameter = new MapWidgetArg(PrefixMap + index, index, FindObjectOfType<MainScreen>());
        
        // The grid is repositioned after each addition so the row lays out as it fills.
        parent.Reposition();
    }

    UIGrid CreateNewUiGrid(UIGrid parent, UIGrid.Arrangement arrangement, float cellWidth, float cellHeight)
    {
        var go = new GameObject();
        var gridObject = go.AddComponent<UIGrid>();
        gridObject.arrangement = arrangement;
        gridObject.cellWidth = cellWidth;
        gridObject.cellHeight = cellHeight;
        gridObject.transform.parent = parent.transform;
        gridObject.transform.localPosition = Vector3.zero;
        gridObject.transform.localScale = Vector3.one;
        gridObject.transform.localRotation = Quaternion.identity;

        parent.Reposition();

        return gridObject;
    }

    void Update()
    {
    }
    public override void Hide()
    {
        if (this.Parameter != null)
        {
            Parameter.Close();
        }
        base.Hide();
    }
}
