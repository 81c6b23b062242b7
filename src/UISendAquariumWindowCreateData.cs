/*
 * Carries the fish table id and send callback to the send-aquarium window.
 */
using System;

public class UISendAquariumWindowCreateData : UIGameWindowCreateData
{
    public int tableId;
    public Action sendAquariumCallback;
}
