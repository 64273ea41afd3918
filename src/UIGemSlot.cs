/// <summary>
/// Holds one gem socket's unlock flag, gem id and config; both icon lookups yield null or empty
/// when no config is set.
/// </summary>
public class UIGemSlot
{
    public UIGemSlot()
    {
        UnLock = false;
    }
	 public bool UnLock{
	 	get;set;
	 }
	 public uint GemID{
	 	get;set;
	 }
	 public ItemConfig cfg{
	 	get;set;
	 }
	 public UIAtlas GetGemAtlas(){
	 	return cfg != null ? UIAtlasManager.Ins.GetAtlas(cfg.icon_atlas) : null;
	 }
	 public string GetGemIconName(){
	 	return cfg != null ? cfg.icon : string.Empty;
	 }
}
