// Namespaces that TelnenexRoom.cs and LoginSite.cs name in using directives; nothing from them is used.
namespace GameCore { }
namespace GameFramework { }
namespace HttpWebRequesterBetter { }
// The SmartFox 2 client's namespaces, which GameParent.cs imports and does not use.
namespace Sfs2X.Core { }
namespace Sfs2X.Requests { }
