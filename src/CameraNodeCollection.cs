/*
 * A COM-visible list of camera nodes that only code in this assembly can fill or clear. Its
 * per-index getters let a COM client read one camera's fields without first fetching the node
 * object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  [Guid("8EA9DDCB-BFE7-4F94-B00F-12EAA5C8239B")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(ICameraNodeCollection))]
  [ComVisible(true)]
  public class CameraNodeCollection : ICameraNodeCollection
  {
    private readonly List<CameraNode> _items = new List<CameraNode>();

    internal void Add(CameraNode camera)
    {
      _items.Add(camera);
    }

    internal void Clear()
    {
      _items.Clear();
    }

    public int Count => _items.Count;

    /// <summary>
    /// Every indexed getter throws ArgumentOutOfRangeException for an index below 0 or at or past
    /// Count.
    /// </summary>
    public ICameraNode GetItem(int index) => _items[index];

    public int GetItemCameraID(int index) => _items[index].CameraID;

    public string GetItemName(int index) => _items[index].Name;

    public bool GetItemIsDetected(int index) => _items[index].IsDetected;

    public bool GetItemIsIpCamera(int index) => _items[index].IsIpCamera;

    public bool GetItemHasPTZ(int index) => _items[index].HasPTZ;
  }
}
