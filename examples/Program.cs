/*
 * Shows a camera in a window from the command line. It connects with hostname, port, username and
 * password from args 0 to 3 and prints each found camera's ID and name. It then shows live video
 * from the camera whose ID is args[4], or else from the first found camera.
 */
using System;
using System.Windows.Forms;
using PelcoDsAdapter;

/// <summary>
/// A container for the control: Example hostname port username password [camera id]
/// </summary>
static class Program
{
  [STAThread]
  static void Main(string[] args)
  {
    var control = new VideoStreamControl3 { Dock = DockStyle.Fill };
    var form = new Form { Text = "VideoStreamControl3", Width = 640, Height = 480 };
    form.Controls.Add(control);

    IDvrConnection connection = control.CreateDvrConnectionFactory().ConnectToSystem(args[0], ushort.Parse(args[1]), args[2], args[3]);
    connection.FindAllCameras();
    CameraNodeCollection cameras = connection.GetCameraNodeCollection();
    for (int i = 0; i < cameras.Count; i++)
      Console.WriteLine("{0}: {1}", cameras.GetItemCameraID(i), cameras.GetItemName(i));

    // With no camera found, GetItem(0) throws before the window opens.
    control.ViewLiveCamera((CameraNode)(args.Length > 4 ? connection.FindCameraByID(int.Parse(args[4])) : cameras.GetItem(0)));
    Application.Run(form);
  }
}
