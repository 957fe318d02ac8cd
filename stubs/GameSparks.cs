// Stand-in for the GameSparks SDK, which is not on these machines: the consent panel imports these namespaces and
// calls nothing of them, so they stay empty.
namespace GameSparks.Api.Requests { }

namespace GameSparks.Api.Responses { }
