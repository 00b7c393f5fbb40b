/*
 * Five enum members each carry a Description attribute whose text can be read through reflection
 * for display.
 */
using System.ComponentModel;

namespace TestForm
{
    //用来演示枚举常量与描述的例子
    public enum MyEnum
    {
        [Description("第一个")]
        FirstEntry,

        [Description("第二个")]
        SecondEntry,

        [Description("第三个")]
        ThirdEntry,

        [Description("第四个")]
        _44444444,

        [Description("第五个")]
        _5555555555,
    }
}
