/// <summary>
/// Daily-task ids that GameStateCity passes to NetworkProxy.SafeSendMsg and compares in its
/// timeout callback.
/// </summary>
namespace MobileGamePacket
{
    public enum MSG : uint
    {
        MSG_CG_ABANDON_TASK_REQ = Constants.CG_ABANDON_TASK_REQ,
        MSG_CG_ADDDICECOUNT_REQ = Constants.CG_ADD_DICE_COUNT_REQ,
        MSG_CG_COMPLETE_TASK_RN_REQ = Constants.CG_COMPLETE_TASK_RN_REQ,
        MSG_CG_DICE_REQ = Constants.CG_DICE_REQ,
        MSG_CG_GET_RAND_GRID_AWARD_REQ = Constants.CG_GET_RAND_GRID_AWARD_REQ,
        MSG_CG_GET_TASK_GIFT_FOR_DAILYTASK_REQ = Constants.CG_GET_TASK_GIFT_FOR_DAILYTASK_REQ,
        MSG_CG_GET_VALUABLEBOX_IN_DAILYBOX_REQ = Constants.CG_GET_VALUABLE_BOX_IN_DAILY_BOX_REQ,
    }

    public enum GCMobileGetCityDailyTasksInfoRstMsgRst : uint
    {
        MOBILE_DAILYTASK_MSG_GET_CITY_DAILYTASKS_INFO_RST = Constants.GC_GET_DAILY_TASK_LIST_RES,
    }
}

// Namespaces that first-commit files name in using directives; none of their types is used.
namespace GamePacket { }
namespace MobileGameLogicLib { }
namespace Protocol.Define { }
namespace NetworkProtocol { }
namespace Msg.ClientMessage { }
namespace Phantom { }
namespace Messenger { }
