/*
 * Declares a class whose only member besides an empty constructor is a nested enum of numbered
 * visit states, each tagged with display text through a Description attribute.
 */
namespace ZENDARIX.Project.Data
{
  public  class DayVisitMethod
    {
        public DayVisitMethod()
        {
            
        }
        /// <summary>
        /// Values start at 1, so a default-initialized VisitState holds 0, which matches none of
        /// the named members.
        /// </summary>
        public enum VisitState
        {
            /// <summary>
            /// 签入
            /// </summary>
            [System.ComponentModel.Description("签入")]
            checkin = 1,
            /// <summary>
            /// 签出
            /// </summary>
            [System.ComponentModel.Description("签出")]
            checkout = 2,
            /// <summary>
            /// 拜访完成，待填写信息
            /// </summary>
            [System.ComponentModel.Description("拜访完成，待填写信息")]
            checkok = 3,
            /// <summary>
            /// 拜访完成
            /// </summary>
            [System.ComponentModel.Description("拜访完成")]
            visitok = 4,
            /// <summary>
            /// 失效
            /// </summary>
            [System.ComponentModel.Description("失效")]
            lose = 5
        }
    }
}
