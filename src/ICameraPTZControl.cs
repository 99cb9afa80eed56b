/*
 * Declares the COM contract for driving a camera's pan, tilt, zoom, focus and iris, and for its
 * presets. Zoom, focus and iris use start and stop method pairs. The direction properties report
 * each axis's current state as an enum whose None value means stopped.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to Camera PTZ Control
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [Guid("C26D1AD1-7E39-411C-8CB0-FB519714D1C4")]
  public interface ICameraPTZControl
  {
    #region Properties

    byte PanSpeedPercent { get; set; }
    byte TiltSpeedPercent { get; set; }
    PanDirection PanDirection { get; }
    TiltDirection TiltDirection { get; }
    ZoomDirection ZoomDirection { get; }
    FocusDirection FocusDirection { get; }
    IrisDirection IrisDirection { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Each move has a parameterless form and a form taking speed percentages. Diagonal moves take
    /// the tilt speed before the pan speed.
    /// </summary>
    void MoveUp();
    void MoveUp(byte tiltSpeedPercent);
    void MoveUpLeft();
    void MoveUpLeft(byte tiltSpeedPercent, byte panSpeedPercent);
    void MoveUpRight();
    void MoveUpRight(byte tiltSpeedPercent, byte panSpeedPercent);
    void MoveDown();
    void MoveDown(byte tiltSpeedPercent);
    void MoveDownLeft();
    void MoveDownLeft(byte tiltSpeedPercent, byte panSpeedPercent);
    void MoveDownRight();
    void MoveDownRight(byte tiltSpeedPercent, byte panSpeedPercent);
    void MoveLeft();
    void MoveLeft(byte panSpeedPercent);
    void MoveRight();
    void MoveRight(byte panSpeedPercent);
    /// <summary>
    /// MoveStop and StopAllPTZ are separate from the per-axis stop methods for zoom, focus and
    /// iris.
    /// </summary>
    void MoveStop();
    void StopAllPTZ();

    void FocusFar();
    void FocusFarStop();
    void FocusNear();
    void FocusNearStop();

    void IrisClose();
    void IrisCloseStop();
    void IrisOpen();
    void IrisOpenStop();

    void ZoomIn();
    void ZoomInStop();
    void ZoomOut();
    void ZoomOutStop();

    /// <summary>
    /// Preset calls and sets take a number, with MaxPresetNumber exposed as the upper limit.
    /// </summary>
    int MaxPresetNumber { get; }

    void PresetCall(int presetNumber);
    void PresetSet(int presetNumber);
    #endregion
  }
}
