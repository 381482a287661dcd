namespace TordeRa.Properties {
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder というクラスを ResGen
    // または Visual Studio のようなツールを使って自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を再実行するか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TordeRa.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string App_Ex_CurrentDom {
            get {
                return ResourceManager.GetString("App_Ex_CurrentDom", resourceCulture);
            }
        }
        
        public static string App_Ex_Dispatcher {
            get {
                return ResourceManager.GetString("App_Ex_Dispatcher", resourceCulture);
            }
        }
        
        public static string App_Ex_null {
            get {
                return ResourceManager.GetString("App_Ex_null", resourceCulture);
            }
        }
        
        public static string App_Ex_Task {
            get {
                return ResourceManager.GetString("App_Ex_Task", resourceCulture);
            }
        }
        
        public static string DTVUC_GBox_Header {
            get {
                return ResourceManager.GetString("DTVUC_GBox_Header", resourceCulture);
            }
        }
        
        public static string DTVW_GBox {
            get {
                return ResourceManager.GetString("DTVW_GBox", resourceCulture);
            }
        }

        public static string EdtrWnd_Btn_NextSearch {
            get {
                return ResourceManager.GetString("EdtrWnd_Btn_NextSearch", resourceCulture);
            }
        }
        
        public static string EdtrWnd_Btn_Rep_Next {
            get {
                return ResourceManager.GetString("EdtrWnd_Btn_Rep_Next", resourceCulture);
            }
        }
        
        public static string EdtrWnd_Btn_RepAll {
            get {
                return ResourceManager.GetString("EdtrWnd_Btn_RepAll", resourceCulture);
            }
        }
        
        public static string EdtrWnd_CBox_Ignore {
            get {
                return ResourceManager.GetString("EdtrWnd_CBox_Ignore", resourceCulture);
            }
        }
        
        public static string EdtrWnd_CBox_Regex {
            get {
                return ResourceManager.GetString("EdtrWnd_CBox_Regex", resourceCulture);
            }
        }
        
        public static string EdtrWnd_Lbl_IptWord {
            get {
                return ResourceManager.GetString("EdtrWnd_Lbl_IptWord", resourceCulture);
            }
        }
        
        public static string EdtrWnd_Lbl_RepWord {
            get {
                return ResourceManager.GetString("EdtrWnd_Lbl_RepWord", resourceCulture);
            }
        }

        public static string EdtrWnd_SB_Column {
            get {
                return ResourceManager.GetString("EdtrWnd_SB_Column", resourceCulture);
            }
        }
        
        public static string EdtrWnd_SB_Row {
            get {
                return ResourceManager.GetString("EdtrWnd_SB_Row", resourceCulture);
            }
        }
        
        public static string EdtrWnd_SB_StrCount {
            get {
                return ResourceManager.GetString("EdtrWnd_SB_StrCount", resourceCulture);
            }
        }
        
        public static string EdtrWnd_Title {
            get {
                return ResourceManager.GetString("EdtrWnd_Title", resourceCulture);
            }
        }
        
        public static string EW_SB_Column {
            get {
                return ResourceManager.GetString("EW_SB_Column", resourceCulture);
            }
        }
        
        public static string EW_SB_CRLF {
            get {
                return ResourceManager.GetString("EW_SB_CRLF", resourceCulture);
            }
        }
        
        public static string EW_SB_ENC {
            get {
                return ResourceManager.GetString("EW_SB_ENC", resourceCulture);
            }
        }
        
        public static string EW_SB_Row {
            get {
                return ResourceManager.GetString("EW_SB_Row", resourceCulture);
            }
        }
        
        public static string EW_SB_StrCount {
            get {
                return ResourceManager.GetString("EW_SB_StrCount", resourceCulture);
            }
        }
        
        public static string LV_Header2 {
            get {
                return ResourceManager.GetString("LV_Header2", resourceCulture);
            }
        }
        
        public static string LV_Header3 {
            get {
                return ResourceManager.GetString("LV_Header3", resourceCulture);
            }
        }
        
        public static string LV_Header4 {
            get {
                return ResourceManager.GetString("LV_Header4", resourceCulture);
            }
        }
        
        public static string LV_Header5 {
            get {
                return ResourceManager.GetString("LV_Header5", resourceCulture);
            }
        }
        
        public static string LV_Header6 {
            get {
                return ResourceManager.GetString("LV_Header6", resourceCulture);
            }
        }
        
        public static string LV_Header7 {
            get {
                return ResourceManager.GetString("LV_Header7", resourceCulture);
            }
        }
        
        public static string LV_Header8 {
            get {
                return ResourceManager.GetString("LV_Header8", resourceCulture);
            }
        }
        
        public static string LV_Header9 {
            get {
                return ResourceManager.GetString("LV_Header9", resourceCulture);
            }
        }

        public static string Menu_Del_Dir {
            get {
                return ResourceManager.GetString("Menu_Del_Dir", resourceCulture);
            }
        }
        
        public static string Menu_Del_Extn {
            get {
                return ResourceManager.GetString("Menu_Del_Extn", resourceCulture);
            }
        }
        
        public static string Menu_Del_RepWord {
            get {
                return ResourceManager.GetString("Menu_Del_RepWord", resourceCulture);
            }
        }
        
        public static string Menu_Del_SelWord {
            get {
                return ResourceManager.GetString("Menu_Del_SelWord", resourceCulture);
            }
        }
        
        public static string Menu_Edit {
            get {
                return ResourceManager.GetString("Menu_Edit", resourceCulture);
            }
        }
        
        public static string Menu_Edit_Copy {
            get {
                return ResourceManager.GetString("Menu_Edit_Copy", resourceCulture);
            }
        }
        
        public static string Menu_Edit_Cut {
            get {
                return ResourceManager.GetString("Menu_Edit_Cut", resourceCulture);
            }
        }
        
        public static string Menu_Edit_Delete {
            get {
                return ResourceManager.GetString("Menu_Edit_Delete", resourceCulture);
            }
        }
        
        public static string Menu_Edit_FileEdit {
            get {
                return ResourceManager.GetString("Menu_Edit_FileEdit", resourceCulture);
            }
        }
        
        public static string Menu_Edit_Paste {
            get {
                return ResourceManager.GetString("Menu_Edit_Paste", resourceCulture);
            }
        }
        
        public static string Menu_Edit_Redo {
            get {
                return ResourceManager.GetString("Menu_Edit_Redo", resourceCulture);
            }
        }
        
        public static string Menu_Edit_RepAll {
            get {
                return ResourceManager.GetString("Menu_Edit_RepAll", resourceCulture);
            }
        }
        
        public static string Menu_Edit_RepToNext {
            get {
                return ResourceManager.GetString("Menu_Edit_RepToNext", resourceCulture);
            }
        }
        
        public static string Menu_Edit_SelectAll {
            get {
                return ResourceManager.GetString("Menu_Edit_SelectAll", resourceCulture);
            }
        }
        
        public static string Menu_Edit_Serach {
            get {
                return ResourceManager.GetString("Menu_Edit_Serach", resourceCulture);
            }
        }
        
        public static string Menu_Edit_Undo {
            get {
                return ResourceManager.GetString("Menu_Edit_Undo", resourceCulture);
            }
        }

        public static string Menu_File {
            get {
                return ResourceManager.GetString("Menu_File", resourceCulture);
            }
        }

        public static string Menu_File_ChkH {
            get {
                return ResourceManager.GetString("Menu_File_ChkH", resourceCulture);
            }
        }
        
        public static string Menu_File_ChkR {
            get {
                return ResourceManager.GetString("Menu_File_ChkR", resourceCulture);
            }
        }

        public static string Menu_File_ClearList {
            get {
                return ResourceManager.GetString("Menu_File_ClearList", resourceCulture);
            }
        }
        
        public static string Menu_File_ClearListDir {
            get {
                return ResourceManager.GetString("Menu_File_ClearListDir", resourceCulture);
            }
        }
        
        public static string Menu_File_ClearListEx {
            get {
                return ResourceManager.GetString("Menu_File_ClearListEx", resourceCulture);
            }
        }
        
        public static string Menu_File_ClearListRepWord {
            get {
                return ResourceManager.GetString("Menu_File_ClearListRepWord", resourceCulture);
            }
        }
        
        public static string Menu_File_ClearListSrcWord {
            get {
                return ResourceManager.GetString("Menu_File_ClearListSrcWord", resourceCulture);
            }
        }

        public static string Menu_File_DFSave {
            get {
                return ResourceManager.GetString("Menu_File_DFSave", resourceCulture);
            }
        }

        public static string Menu_File_DFSave_DirAll {
            get {
                return ResourceManager.GetString("Menu_File_DFSave_DirAll", resourceCulture);
            }
        }

        public static string Menu_File_DFSave_DirTop {
            get {
                return ResourceManager.GetString("Menu_File_DFSave_DirTop", resourceCulture);
            }
        }
        
        public static string Menu_File_DFSave_FileAll {
            get {
                return ResourceManager.GetString("Menu_File_DFSave_FileAll", resourceCulture);
            }
        }
        
        public static string Menu_File_DFSave_FileResult {
            get {
                return ResourceManager.GetString("Menu_File_DFSave_FileResult", resourceCulture);
            }
        }
        
        public static string Menu_File_DFSave_FileTop {
            get {
                return ResourceManager.GetString("Menu_File_DFSave_FileTop", resourceCulture);
            }
        }

        public static string Menu_File_Exit {
            get {
                return ResourceManager.GetString("Menu_File_Exit", resourceCulture);
            }
        }

        public static string Menu_File_OpenFileByExt {
            get {
                return ResourceManager.GetString("Menu_File_OpenFileByExt", resourceCulture);
            }
        }

        public static string Menu_File_Save {
            get {
                return ResourceManager.GetString("Menu_File_Save", resourceCulture);
            }
        }
        
        public static string Menu_File_SaveAs {
            get {
                return ResourceManager.GetString("Menu_File_SaveAs", resourceCulture);
            }
        }
        
        public static string Menu_Help {
            get {
                return ResourceManager.GetString("Menu_Help", resourceCulture);
            }
        }
        
        public static string Menu_Help_About {
            get {
                return ResourceManager.GetString("Menu_Help_About", resourceCulture);
            }
        }
        
        public static string Menu_Help_Backup {
            get {
                return ResourceManager.GetString("Menu_Help_Backup", resourceCulture);
            }
        }
        
        public static string Menu_Help_ViewContents {
            get {
                return ResourceManager.GetString("Menu_Help_ViewContents", resourceCulture);
            }
        }

        public static string Menu_Recently_Del {
            get {
                return ResourceManager.GetString("Menu_Recently_Del", resourceCulture);
            }
        }

        public static string Menu_VInfo_Culture {
            get {
                return ResourceManager.GetString("Menu_VInfo_Culture", resourceCulture);
            }
        }
        
        public static string Menu_VInfo_FilePath {
            get {
                return ResourceManager.GetString("Menu_VInfo_FilePath", resourceCulture);
            }
        }
        
        public static string Menu_VInfo_MachineName {
            get {
                return ResourceManager.GetString("Menu_VInfo_MachineName", resourceCulture);
            }
        }
        
        public static string Menu_VInfo_Process {
            get {
                return ResourceManager.GetString("Menu_VInfo_Process", resourceCulture);
            }
        }
        
        public static string Menu_VInfo_UserName {
            get {
                return ResourceManager.GetString("Menu_VInfo_UserName", resourceCulture);
            }
        }

        public static string MSGBox_AddDirPath {
            get {
                return ResourceManager.GetString("MSGBox_AddDirPath", resourceCulture);
            }
        }
        
        public static string MSGBox_CancelSearch {
            get {
                return ResourceManager.GetString("MSGBox_CancelSearch", resourceCulture);
            }
        }
        
        public static string MSGBox_ConfirmClear {
            get {
                return ResourceManager.GetString("MSGBox_ConfirmClear", resourceCulture);
            }
        }
        
        public static string MSGBox_DirNon {
            get {
                return ResourceManager.GetString("MSGBox_DirNon", resourceCulture);
            }
        }
        
        public static string MSGBox_Enc_LoseLetter {
            get {
                return ResourceManager.GetString("MSGBox_Enc_LoseLetter", resourceCulture);
            }
        }
        
        public static string MSGBox_HelpNotFound {
            get {
                return ResourceManager.GetString("MSGBox_HelpNotFound", resourceCulture);
            }
        }

        public static string MSGBox_IsContinueReplace {
            get {
                return ResourceManager.GetString("MSGBox_IsContinueReplace", resourceCulture);
            }
        }
        
        public static string MSGBox_IsContinueSearch {
            get {
                return ResourceManager.GetString("MSGBox_IsContinueSearch", resourceCulture);
            }
        }

        public static string MSGBox_List_Dir {
            get {
                return ResourceManager.GetString("MSGBox_List_Dir", resourceCulture);
            }
        }
        
        public static string MSGBox_List_File {
            get {
                return ResourceManager.GetString("MSGBox_List_File", resourceCulture);
            }
        }

        public static string MSGBox_List_RepWord {
            get {
                return ResourceManager.GetString("MSGBox_List_RepWord", resourceCulture);
            }
        }
        
        public static string MSGBox_List_SrcWord {
            get {
                return ResourceManager.GetString("MSGBox_List_SrcWord", resourceCulture);
            }
        }
        
        public static string MSGBox_NonSrcWord {
            get {
                return ResourceManager.GetString("MSGBox_NonSrcWord", resourceCulture);
            }
        }
        
        public static string MSGBox_NotExistFile {
            get {
                return ResourceManager.GetString("MSGBox_NotExistFile", resourceCulture);
            }
        }
        
        public static string MSGBox_NotFoundSWordFiles {
            get {
                return ResourceManager.GetString("MSGBox_NotFoundSWordFiles", resourceCulture);
            }
        }

        public static string MSGBox_Save_FileNameMsg1 {
            get {
                return ResourceManager.GetString("MSGBox_Save_FileNameMsg1", resourceCulture);
            }
        }
        
        public static string MSGBox_Save_FileNameMsg2 {
            get {
                return ResourceManager.GetString("MSGBox_Save_FileNameMsg2", resourceCulture);
            }
        }
        
        public static string MSGBox_Save_FileNameMsg3 {
            get {
                return ResourceManager.GetString("MSGBox_Save_FileNameMsg3", resourceCulture);
            }
        }
        
        public static string MSGBox_Save_FileNameMsg4 {
            get {
                return ResourceManager.GetString("MSGBox_Save_FileNameMsg4", resourceCulture);
            }
        }
        
        public static string MSGBox_SearchEnd {
            get {
                return ResourceManager.GetString("MSGBox_SearchEnd", resourceCulture);
            }
        }
        
        public static string MSGBox_TxtModified {
            get {
                return ResourceManager.GetString("MSGBox_TxtModified", resourceCulture);
            }
        }
        
        public static string MW_EW_Title {
            get {
                return ResourceManager.GetString("MW_EW_Title", resourceCulture);
            }
        }
        
        public static string MW_Title {
            get {
                return ResourceManager.GetString("MW_Title", resourceCulture);
            }
        }

        public static string PrgW_Btn_Cancel {
            get {
                return ResourceManager.GetString("PrgW_Btn_Cancel", resourceCulture);
            }
        }
        
        public static string PrgW_Rep_Title {
            get {
                return ResourceManager.GetString("PrgW_Rep_Title", resourceCulture);
            }
        }
        
        public static string PrgW_Rep_Txt1 {
            get {
                return ResourceManager.GetString("PrgW_Rep_Txt1", resourceCulture);
            }
        }
        
        public static string PrgW_Rep_Txt2 {
            get {
                return ResourceManager.GetString("PrgW_Rep_Txt2", resourceCulture);
            }
        }

        public static string PrgW_Src_Title {
            get {
                return ResourceManager.GetString("PrgW_Src_Title", resourceCulture);
            }
        }
        
        public static string PrgW_Src_Txt1 {
            get {
                return ResourceManager.GetString("PrgW_Src_Txt1", resourceCulture);
            }
        }
        
        public static string PrgW_Src_Txt2 {
            get {
                return ResourceManager.GetString("PrgW_Src_Txt2", resourceCulture);
            }
        }
        
        public static string PrgW_Src_Txt3 {
            get {
                return ResourceManager.GetString("PrgW_Src_Txt3", resourceCulture);
            }
        }

        public static string RepUC_Btn_StartReplace {
            get {
                return ResourceManager.GetString("RepUC_Btn_StartReplace", resourceCulture);
            }
        }
        
        public static string RepUC_CB_Backup {
            get {
                return ResourceManager.GetString("RepUC_CB_Backup", resourceCulture);
            }
        }
        
        public static string RepUC_GBox_Title {
            get {
                return ResourceManager.GetString("RepUC_GBox_Title", resourceCulture);
            }
        }
        
        public static string RepUC_Lbl_IptWord {
            get {
                return ResourceManager.GetString("RepUC_Lbl_IptWord", resourceCulture);
            }
        }
        
        public static string RepUC_Lbl_SelWord {
            get {
                return ResourceManager.GetString("RepUC_Lbl_SelWord", resourceCulture);
            }
        }
        
        public static string RLVUC_GB_HeaderLavel1 {
            get {
                return ResourceManager.GetString("RLVUC_GB_HeaderLavel1", resourceCulture);
            }
        }
        
        public static string RLVUC_GB_HeaderLavel2 {
            get {
                return ResourceManager.GetString("RLVUC_GB_HeaderLavel2", resourceCulture);
            }
        }
        
        public static string SASW_Btn_Next {
            get {
                return ResourceManager.GetString("SASW_Btn_Next", resourceCulture);
            }
        }
        
        public static string SASW_GB1_Title {
            get {
                return ResourceManager.GetString("SASW_GB1_Title", resourceCulture);
            }
        }
        
        public static string SASW_GB2_Title {
            get {
                return ResourceManager.GetString("SASW_GB2_Title", resourceCulture);
            }
        }
        
        public static string SASW_Title {
            get {
                return ResourceManager.GetString("SASW_Title", resourceCulture);
            }
        }
        
        public static string SrcUC_Btn_AddDir {
            get {
                return ResourceManager.GetString("SrcUC_Btn_AddDir", resourceCulture);
            }
        }
        
        public static string SrcUC_Btn_Start {
            get {
                return ResourceManager.GetString("SrcUC_Btn_Start", resourceCulture);
            }
        }
        
        public static string SrcUC_CBox_Ignore {
            get {
                return ResourceManager.GetString("SrcUC_CBox_Ignore", resourceCulture);
            }
        }
        
        public static string SrcUC_CBox_Regex {
            get {
                return ResourceManager.GetString("SrcUC_CBox_Regex", resourceCulture);
            }
        }
        
        public static string SrcUC_CBox_SubDir {
            get {
                return ResourceManager.GetString("SrcUC_CBox_SubDir", resourceCulture);
            }
        }
        
        public static string SrcUC_GBox_Title {
            get {
                return ResourceManager.GetString("SrcUC_GBox_Title", resourceCulture);
            }
        }
        
        public static string SrcUC_Lbl_Dir {
            get {
                return ResourceManager.GetString("SrcUC_Lbl_Dir", resourceCulture);
            }
        }
        
        public static string SrcUC_Lbl_Extn {
            get {
                return ResourceManager.GetString("SrcUC_Lbl_Extn", resourceCulture);
            }
        }
        
        public static string SrcUC_Lbl_IptWord {
            get {
                return ResourceManager.GetString("SrcUC_Lbl_IptWord", resourceCulture);
            }
        }
        
        public static string SrcUC_Lbl_SelWord {
            get {
                return ResourceManager.GetString("SrcUC_Lbl_SelWord", resourceCulture);
            }
        }

        public static string StrText_Hidden {
            get {
                return ResourceManager.GetString("StrText_Hidden", resourceCulture);
            }
        }
        
        public static string StrText_List_AllDir {
            get {
                return ResourceManager.GetString("StrText_List_AllDir", resourceCulture);
            }
        }
        
        public static string StrText_List_AllFile {
            get {
                return ResourceManager.GetString("StrText_List_AllFile", resourceCulture);
            }
        }
        
        public static string StrText_List_ResultFile {
            get {
                return ResourceManager.GetString("StrText_List_ResultFile", resourceCulture);
            }
        }
        
        public static string StrText_List_TopDir {
            get {
                return ResourceManager.GetString("StrText_List_TopDir", resourceCulture);
            }
        }
        
        public static string StrText_List_TopFile {
            get {
                return ResourceManager.GetString("StrText_List_TopFile", resourceCulture);
            }
        }
        
        public static string StrText_ReadOnly {
            get {
                return ResourceManager.GetString("StrText_ReadOnly", resourceCulture);
            }
        }

        public static string SttBar_TBlock3 {
            get {
                return ResourceManager.GetString("SttBar_TBlock3", resourceCulture);
            }
        }
        
        public static string TB_File_Save {
            get {
                return ResourceManager.GetString("TB_File_Save", resourceCulture);
            }
        }
        
        public static string TB_File_SaveAs {
            get {
                return ResourceManager.GetString("TB_File_SaveAs", resourceCulture);
            }
        }
        
        public static string TBar_Edit_Copy {
            get {
                return ResourceManager.GetString("TBar_Edit_Copy", resourceCulture);
            }
        }
        
        public static string TBar_Edit_Cut {
            get {
                return ResourceManager.GetString("TBar_Edit_Cut", resourceCulture);
            }
        }
        
        public static string TBar_Edit_Paste {
            get {
                return ResourceManager.GetString("TBar_Edit_Paste", resourceCulture);
            }
        }
        
        public static string TBar_Edit_Redo {
            get {
                return ResourceManager.GetString("TBar_Edit_Redo", resourceCulture);
            }
        }
        
        public static string TBar_Edit_SelectAll {
            get {
                return ResourceManager.GetString("TBar_Edit_SelectAll", resourceCulture);
            }
        }
        
        public static string TBar_Edit_Undo {
            get {
                return ResourceManager.GetString("TBar_Edit_Undo", resourceCulture);
            }
        }
    }
}
