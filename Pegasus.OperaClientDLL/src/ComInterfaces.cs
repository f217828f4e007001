// Written for this build: the COM interfaces that Connection.cs and Command.cs implement and no file
// of the first commit holds. Members and dispatch ids are those the two classes expose to COM.
using System.Runtime.InteropServices;

namespace Pegasus.OperaClientDLL
{
    /// <summary>
    /// COM methods of Connection.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConnectionMethods
    {
        [DispId(1)]
        bool JoinServer(string userType, string userName, string password, bool replaceExisting);

        [DispId(2)]
        bool LeaveServer();

        [DispId(3)]
        Command NewCommand();

        [DispId(4)]
        bool Success();

        [DispId(5)]
        string MessageText();

        [DispId(6)]
        bool PingServer();

        [DispId(7)]
        string GetInformation(string infoType);

        [DispId(8)]
        string SetInformation(string infoType, string infoValue);

        [DispId(9)]
        bool GetDataDict(string folderName);

        [DispId(100001)]
        void Dispose();
    }

    /// <summary>
    /// COM events raised by Connection.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConnectionEvents
    {
        [DispId(1)]
        void OnProgress(string correlationId, bool ongoing, bool success, bool failed, string messageText1,
                        string messageText2, int bar1Max, int bar1Current, int bar2Max, int bar2Current);
    }

    /// <summary>
    /// COM methods of Command.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICommandMethods
    {
        [DispId(1)]
        bool Send(string commandName, string runMode);

        [DispId(2)]
        bool Success();

        [DispId(3)]
        string MessageText();

        [DispId(4)]
        string CorrelationId();

        [DispId(5)]
        void AddNamedParam(string name, string value);

        [DispId(6)]
        void AddContentText(string id, string text);

        [DispId(7)]
        void AddContentFile(string id, string fileName);

        [DispId(8)]
        void SetControlXML(string xml);

        [DispId(100001)]
        void Dispose();
    }
}
