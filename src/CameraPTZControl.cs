/*
 * Drives pan, tilt, zoom, focus and iris of one camera by keeping the current direction of every
 * axis and resending the whole state on each change. Move calls set pan and tilt together, and
 * lens calls change one of zoom, focus or iris; both end in Send. Send turns each direction and
 * speed into a signed value for the camera's SendPtz. So zooming while panning keeps the pan going
 * until a stop call. Presets pass through after a range check against the camera's MaxPreset.
 */
using System;
using System.Runtime.InteropServices;
using DvrSdk;

namespace PelcoDsAdapter
{
  [Guid("42506407-B605-4C2D-997F-078D668C2AA7")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(ICameraPTZControl))]
  [ComVisible(true)]
  public class CameraPTZControl : ICameraPTZControl
  {
    /// <summary>
    /// Zoom, focus and iris have no adjustable speed and always move at this value.
    /// </summary>
    private const byte FullSpeed = 100;
    private readonly Camera _camera;
    /// <summary>
    /// Speeds of the last Move, kept so that a lens change resends pan and tilt unchanged.
    /// </summary>
    private byte _panSpeed;
    private byte _tiltSpeed;

    internal CameraPTZControl(Camera camera)
    {
      _camera = camera;
      PanSpeedPercent = TiltSpeedPercent = 50;
    }

    #region Properties

    /// <summary>
    /// The speed properties are not range-checked, so any byte value, including one above 100, is
    /// passed on as given.
    /// </summary>
    public byte PanSpeedPercent { get; set; }
    public byte TiltSpeedPercent { get; set; }
    public PanDirection PanDirection { get; private set; }
    public TiltDirection TiltDirection { get; private set; }
    public ZoomDirection ZoomDirection { get; private set; }
    public FocusDirection FocusDirection { get; private set; }
    public IrisDirection IrisDirection { get; private set; }
    public int MaxPresetNumber => _camera.MaxPreset;

    #endregion

    #region Methods

    public void MoveUp() => MoveUp(TiltSpeedPercent);
    /// <summary>
    /// A tilt-only move sends pan None at speed 0, which stops any pan in progress; a pan-only move
    /// likewise stops tilt.
    /// </summary>
    public void MoveUp(byte tiltSpeedPercent) => Move(PanDirection.None, 0, TiltDirection.Up, tiltSpeedPercent);
    public void MoveUpLeft() => MoveUpLeft(TiltSpeedPercent, PanSpeedPercent);
    public void MoveUpLeft(byte tiltSpeedPercent, byte panSpeedPercent) =>
      Move(PanDirection.Left, panSpeedPercent, TiltDirection.Up, tiltSpeedPercent);
    public void MoveUpRight() => MoveUpRight(TiltSpeedPercent, PanSpeedPercent);
    public void MoveUpRight(byte tiltSpeedPercent, byte panSpeedPercent) =>
      Move(PanDirection.Right, panSpeedPercent, TiltDirection.Up, tiltSpeedPercent);
    public void MoveDown() => MoveDown(TiltSpeedPercent);
    public void MoveDown(byte tiltSpeedPercent) => Move(PanDirection.None, 0, TiltDirection.Down, tiltSpeedPercent);
    public void MoveDownLeft() => MoveDownLeft(TiltSpeedPercent, PanSpeedPercent);
    public void MoveDownLeft(byte tiltSpeedPercent, byte panSpeedPercent) =>
      Move(PanDirection.Left, panSpeedPercent, TiltDirection.Down, tiltSpeedPercent);
    public void MoveDownRight() => MoveDownRight(TiltSpeedPercent, PanSpeedPercent);
    public void MoveDownRight(byte tiltSpeedPercent, byte panSpeedPercent) =>
      Move(PanDirection.Right, panSpeedPercent, TiltDirection.Down, tiltSpeedPercent);
    public void MoveLeft() => MoveLeft(PanSpeedPercent);
    public void MoveLeft(byte panSpeedPercent) => Move(PanDirection.Left, panSpeedPercent, TiltDirection.None, 0);
    public void MoveRight() => MoveRight(PanSpeedPercent);
    public void MoveRight(byte panSpeedPercent) => Move(PanDirection.Right, panSpeedPercent, TiltDirection.None, 0);
    /// <summary>
    /// Stops pan and tilt only; zoom, focus and iris keep their last directions.
    /// </summary>
    public void MoveStop() => Move(PanDirection.None, 0, TiltDirection.None, 0);

    /// <summary>
    /// The lens directions are cleared first, so the single Send inside MoveStop carries all five
    /// axes at zero.
    /// </summary>
    public void StopAllPTZ()
    {
      ZoomDirection = ZoomDirection.None;
      FocusDirection = FocusDirection.None;
      IrisDirection = IrisDirection.None;
      MoveStop();
    }

    private void Move(PanDirection pan, byte panSpeed, TiltDirection tilt, byte tiltSpeed)
    {
      PanDirection = pan;
      _panSpeed = panSpeed;
      TiltDirection = tilt;
      _tiltSpeed = tiltSpeed;
      Send();
    }

    /// <summary>
    /// Each Stop variant clears its axis whatever the current direction, so FocusFarStop also ends
    /// a near focus.
    /// </summary>
    public void FocusFar() => Send(() => FocusDirection = FocusDirection.Far);
    public void FocusFarStop() => Send(() => FocusDirection = FocusDirection.None);
    public void FocusNear() => Send(() => FocusDirection = FocusDirection.Near);
    public void FocusNearStop() => Send(() => FocusDirection = FocusDirection.None);

    public void IrisClose() => Send(() => IrisDirection = IrisDirection.Close);
    public void IrisCloseStop() => Send(() => IrisDirection = IrisDirection.None);
    public void IrisOpen() => Send(() => IrisDirection = IrisDirection.Open);
    public void IrisOpenStop() => Send(() => IrisDirection = IrisDirection.None);

    public void ZoomIn() => Send(() => ZoomDirection = ZoomDirection.In);
    public void ZoomInStop() => Send(() => ZoomDirection = ZoomDirection.None);
    public void ZoomOut() => Send(() => ZoomDirection = ZoomDirection.Out);
    public void ZoomOutStop() => Send(() => ZoomDirection = ZoomDirection.None);

    private void Send(Action change)
    {
      change();
      Send();
    }

    /// <summary>
    /// Pan is negated so that Left ends up negative: Left at 40 percent sends -40 and Right sends
    /// +40.
    /// </summary>
    private void Send()
    {
      // Every direction enum is None, then its positive way, then its negative way; pan's positive way (Right) comes last.
      _camera.SendPtz(-Signed((int)PanDirection, _panSpeed), Signed((int)TiltDirection, _tiltSpeed),
        Signed((int)ZoomDirection, FullSpeed), Signed((int)FocusDirection, FullSpeed), Signed((int)IrisDirection, FullSpeed));
    }

    /// <summary>
    /// An enum value of 0 gives 0, 1 gives +speed and any other value gives -speed; for example, 2
    /// at speed 30 gives -30.
    /// </summary>
    private static int Signed(int direction, int speed) => direction == 0 ? 0 : direction == 1 ? speed : -speed;

    public void PresetCall(int presetNumber)
    {
      _camera.CallPreset(CheckedPreset(presetNumber));
    }

    public void PresetSet(int presetNumber)
    {
      _camera.SetPreset(CheckedPreset(presetNumber));
    }

    /// <summary>
    /// Accepts 1 through MaxPresetNumber inclusive. With a MaxPreset of 16, both 0 and 17 throw,
    /// and nothing reaches the camera.
    /// </summary>
    private int CheckedPreset(int presetNumber)
    {
      if (presetNumber < 1 || presetNumber > MaxPresetNumber)
        throw new ArgumentOutOfRangeException(nameof(presetNumber), presetNumber, "A preset is 1 to " + MaxPresetNumber);
      return presetNumber;
    }

    #endregion
  }
}
