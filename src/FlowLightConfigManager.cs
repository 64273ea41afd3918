using UnityEngine;

/// <summary>
/// The flowing-light look of models; its cell reader is shared with the pet evolution table.
/// </summary>
public class FlowLightConfigManager
{
    /// <summary>
    /// A cell written {x;y;z;w} as a Vector4.
    /// </summary>
    public static Vector4 _ParseVec4Field(SingleContent sc, string field)
    {
        float[] values = CSVHelper.ArrayDataConvertToFloat(CSVHelper.ConvertToArrayData(sc[field]));
        return new Vector4(values[0], values[1], values[2], values[3]);
    }
}
