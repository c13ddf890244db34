// Namespaces the plug-in's files import without using a type from them.

namespace Lanvitro.Payroll.DataSets { internal static class PayrollDataSetsNamespace { } }
namespace Lanvitro.Security.RemotingClient { internal static class SecurityRemotingClientNamespace { } }
namespace Lanvitro.Taskmaster.BusinessEntities { internal static class TaskmasterBusinessEntitiesNamespace { } }
namespace Lanvitro.Taskmaster.BusinessLogic { internal static class TaskmasterBusinessLogicNamespace { } }
namespace Lanvitro.Taskmaster.DataSets { internal static class TaskmasterDataSetsNamespace { } }
namespace Lanvitro.Taskmaster.RemotingClient { internal static class TaskmasterRemotingClientNamespace { } }
namespace Lanvitro.Transfer.DataSets { internal static class TransferDataSetsNamespace { } }
namespace Lanvitro.Transfer.Models { internal static class TransferModelsNamespace { } }
namespace LanvitroDataBinder { internal static class DataBinderNamespace { } }
