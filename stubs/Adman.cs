// Stand-ins for the Adman audio-ad SDK's data types that IAdmanSource names; nothing calls a member of them.
namespace Adman {
	public class AdmanId {}
	public class UserId {}
	public class AdmanData {}
}
