/*
 * Links a forward setting id to the callback event type codes it forwards.
 */
namespace ZENDARIX.Project.Dtos
{
    //转发事件类型设置
    public class DC_ForwardEventType
    {
        public decimal IdForwardSettingCenter { get; set; }
        public string CodeCallbackEventType { get; set; }

    }
}
