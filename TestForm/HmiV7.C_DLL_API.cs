/*
 * Wraps the native panel library through P/Invoke imports, all Cdecl, covering QR encoding,
 * page-script compilation, debug log registration, window creation and the draw task.
 * ComplieScript runs the compiler's init and then compile for one page, and turns the returned
 * line and message pair into a pass or fail flag. DebugInfo_Init copies a managed structure into
 * unmanaged memory and registers that pointer with the library.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TestForm
{
    // 使用结构体类
    public struct _parser_res_t
    {
        /// <summary>
        /// Laid out in order as an int followed by a pointer, and returned by value from
        /// dll_c_compile; ComplieScript treats a line value of 0 as success.
        /// </summary>
        public int line;
        /// <summary>
        /// Points at a native ANSI string; GetMsg and ToString copy it into a managed string and
        /// return null when the pointer is zero.
        /// </summary>
        public IntPtr msg;

        public string GetMsg()
        {
            return Marshal.PtrToStringAnsi(msg);
        }

        override public string ToString()
        {
            return Marshal.PtrToStringAnsi(msg);
        }
    }


    public class HMIAppLibrary
    {
        // DLL 库的导入
        private const string LIBRARY_NAME = "hmi_dll.dll";
        /// <summary>
        /// Every import below uses this convention, so it must match how the native exports are
        /// declared, or the stack is unbalanced on return.
        /// </summary>
        private const CallingConvention CALLING_CONVENTION = CallingConvention.Cdecl;

        // 导入相关函数
        // QrCode
        [DllImport(LIBRARY_NAME, EntryPoint = "qrcodegen_encodeBinary", CallingConvention = CALLING_CONVENTION)]
        public static extern bool qrcodegen_encodeBinary(byte[] buffer,Int32 len,byte[] ptr,int ecl,int minVersion,
            int maxVersion, int mask,bool boostEcl);

        /// <summary>
        /// getSize and getModule read the array that qrcodegen_encodeBinary filled through its
        /// third argument.
        /// </summary>
        [DllImport(LIBRARY_NAME, EntryPoint = "qrcodegen_getSize", CallingConvention = CALLING_CONVENTION)]
        public static extern int qrcodegen_getSize(Byte[] qrcode);

        [DllImport(LIBRARY_NAME, EntryPoint = "qrcodegen_getModule", CallingConvention = CALLING_CONVENTION)]
        public static extern bool qrcodegen_getModule(Byte[] qrcode, int x, int y);
        
        // 图形仿真与解析器交互
        [DllImport(LIBRARY_NAME, EntryPoint = "DebugInfo_Init", CallingConvention = CALLING_CONVENTION)]
        public static extern int DebugInfo_Init(IntPtr debug);

        // 编译工具初始化
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_c_compile_init", CallingConvention = CALLING_CONVENTION)]
        public static extern int dll_c_compile_init(string filePath);

        // 编译工具资源释放
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_c_compile_exit", CallingConvention = CALLING_CONVENTION)]
        public static extern int dll_c_compile_exit();

        // 编译工具编译源码（str）
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_c_compile", CallingConvention = CALLING_CONVENTION)]
        public static extern _parser_res_t dll_c_compile(UInt32 page_id, string str);

        // 注册日志输出函数
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_debug_log_out_register", CallingConvention = CALLING_CONVENTION)]
        public static extern void dll_debug_log_out_register(IntPtr ptr);

        // 运行库初始化
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_main_init", CallingConvention = CALLING_CONVENTION)]
        public static extern int dll_main_init(string projectpath);

        // 创建窗口
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_windows_create", CallingConvention = CALLING_CONVENTION)]
        public static extern int dll_windows_create(IntPtr form, UInt16 w, UInt16 h);

        [DllImport(LIBRARY_NAME, EntryPoint = "dll_windwos_destror", CallingConvention = CALLING_CONVENTION)]
        public static extern void dll_windwos_destror();

        // 启动页面显示
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_page_dis_start", CallingConvention = CALLING_CONVENTION)]
        public static extern void dll_page_dis_start();


        // 删除窗口
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_windows_destroy", CallingConvention = CALLING_CONVENTION)]
        public static extern void dll_windows_destroy();

        // 工程文件更新
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_file_update", CallingConvention = CALLING_CONVENTION)]
        public static extern int dll_file_update();

        // HMI 绘制任务
        [DllImport(LIBRARY_NAME, EntryPoint = "dll_hmi_task", CallingConvention = CALLING_CONVENTION)]
        public static extern int dll_hmi_task();

        // 编译解析主接口接口
        public static bool ComplieScript(uint page_id,string filePath, string str,ref _parser_res_t res)
        {
            // The compiler is initialised with the file path before every compile, and the init
            // return value is not checked.
            try
            {
                dll_c_compile_init(filePath);
                // res is assigned only when the native call returns, so if it throws, res keeps
                // the value the caller passed in.
                res = dll_c_compile(page_id, str);
                return res.line == 0;
            }
            catch (System.Exception)
            {
                // Failures to load the library or find an entry point, such as
                // DllNotFoundException, land here and are reported the same way as a failed
                // compile.
                return false;
            }
        }

        // 图形仿真与解析器交互
        public static void DebugInfo_Init(AtkDebug atkDebug)
        {
            // 结构体地址并使用
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(atkDebug));
            // fDeleteOld is false because the new block holds no earlier structure; the block is
            // not freed here, so the pointer stays valid for the library after this method
            // returns.
            Marshal.StructureToPtr(atkDebug, ptr, false);
            // 注册给运行库使用
            dll_debug_log_out_register(ptr);
        }
    }
}
