/*
 * Holds the fixed message texts shown in message boxes; FormProjectList shows ErrorProjectName_01
 * when the last applied project is picked again.
 */
namespace DEVS_Main_Window
{
    // 메시지 리스트
    class Messages
    {
        public const string ErrorMinGW = "Install MinGW!";
        public const string ErrorAllTab_01 = "Select a Item in Listbox!";
        public const string ErrorTransf_01 = "Not Pure Tree.";
        public const string ErrorSim_01 = "Select Project!";
        public const string ErrorProjectName_01 = "이미 선택된 같은 프로젝트는 선택할 수 없습니다.";
    }
}
