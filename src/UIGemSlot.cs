/// <summary>
/// One gem hole decoded from the stones word; cfg is null when the gem ID has no item config.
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
}
