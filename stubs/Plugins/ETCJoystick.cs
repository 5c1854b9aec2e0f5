// Stand-in for EasyTouch Controls' ETCJoystick: NOT the real plug-in, only plain state.
// The host sets axisX.axisValue / axisY.axisValue; Player reads them.
using System;
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis();
    public ETCAxis axisY = new ETCAxis();
}

[Serializable]
public class ETCAxis
{
    public float axisValue;
}
