using System;

public class UISellWindowCreateData : UIGameWindowCreateData
{
    public int tableId;             // fish table id
    public Action yesCallback;      // does the sale
}
