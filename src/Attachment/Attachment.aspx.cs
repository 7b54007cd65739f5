/*
 * Lists, uploads, downloads and deletes files attached to a line stop, stored per step in folders
 * under an Attachment directory beside the page. The query string supplies lineStopID, an optional
 * step and stopReasonID, and a state. InitCom uses the state to pick upload mode (1), view mode
 * (2) or a hidden layout. hfLineStopID and hfStep form the folder path from GetNowPath, which
 * upload, download and delete all share. IsUnderFolder checks that paths stay under the attachment
 * root. After each change the dropdown is rebound, and in view mode the step link buttons switch
 * which step's files are listed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using BusinessLogic.Action;

namespace LS.Attachment
{
    public class Attachment : System.Web.UI.Page
    {
        protected Panel pnl;
        protected LinkButton LinkButton1;
        protected LinkButton LinkButton2;
        protected LinkButton LinkButton3;
        protected LinkButton LinkButton4;
        protected LinkButton LinkButton5;
        protected LinkButton LinkButton6;
        protected HiddenField hfLineStopID;
        protected HiddenField hfStopReasonID;
        protected HiddenField hfStep;
        protected DropDownList ddlAttach;
        protected Button bteDel;
        protected Button btnDownload;
        protected FileUpload fu;
        protected Button btnUpload;
        protected UpdatePanel UpdatePanel4;
        protected Label lblMessage;
        protected UpdateProgress UpdateProgress2;
        protected Utility.DataTableSource dtsAttach;
        protected HiddenField hfAttach;

        protected void Page_Load(object sender, EventArgs e)
        {
            int state=0;
            if (!this.Page.IsPostBack)
            {
                // lineStopID and state are required on first load and their absence throws; step
                // and stopReasonID may be missing.
                if (Request.QueryString["lineStopID"] != null)
                {
                    hfLineStopID.Value = Request.QueryString["lineStopID"];
                }
                else
                {
                    throw new Exception("LineStop ID不能为空");
                }

                if (Request.QueryString["step"] != null)
                {
                    hfStep.Value = Request.QueryString["step"];
                }
                else
                {
                    hfStep.Value = null;
                }
                

                if (Request.QueryString["stopReasonID"] != null)
                {
                    hfStopReasonID.Value = Request.QueryString["stopReasonID"];
                }
                else
                {
                    hfStopReasonID.Value = null;
                }

                if (Request.QueryString["state"] == null)
                {
                    throw new Exception("附件操作状态不明");
                }
                else
                {
                    // A non-numeric state parses to 0, which InitCom handles like any unknown
                    // value by hiding every control.
                    int.TryParse(Request.QueryString["state"], out state);
                    InitCom(state);

                }
            }
            lblMessage.Text="";
        }

        /// <summary>
        /// State 1 shows upload and delete and needs a step. State 2 shows the step links, enabling
        /// each only where CheckHaveAttach finds a file for the line stop, the stop reason and the
        /// link's CommandArgument step.
        /// </summary>
        private void InitCom(int state)
        {
            //可以上传：上传
            if (state == 1)
            {
                // GetStep gives 0 both for a missing step and for a non-numeric one, so both are
                // rejected here.
                if (GetStep() == 0)
                {
                    throw new Exception("上传步骤不明");
                }

                pnl.Visible = false;
                btnUpload.Visible = true;
                fu.Visible = true;
                bteDel.Visible = true;
            }
            //查看
            else if (state == 2)
            {
                pnl.Visible = true;
                btnUpload.Visible = false;
                fu.Visible = false;
                bteDel.Visible = false;

                BusinessLogic.Action.Attachment att = new BusinessLogic.Action.Attachment();
                // Only direct LinkButton children of pnl are checked; other controls in the panel
                // are skipped.
                for (int i = 0; i < pnl.Controls.Count;++ i )
                {
                    if (pnl.Controls[i].GetType() == typeof(LinkButton))
                    {
                        LinkButton lbtn = (LinkButton)pnl.Controls[i];
                        lbtn.Enabled = att.CheckHaveAttach(hfLineStopID.Value,GetStopReason() , GetStep(lbtn.CommandArgument));

                    }
                }
            }
            //无
            else
            {
                pnl.Visible = false;
                fu.Visible = false;
                btnUpload.Visible = false;
                bteDel.Visible = false;
            }

        }

        //获取步骤
        private int? GetStep()
        {
            if (this.hfStep.Value == null)
            {
                return 0;
            }
            else
            {
                int temp;
                int.TryParse(this.hfStep.Value, out temp);
                return temp;
            }
        }

        /// <summary>
        /// Parses a given string the same way GetStep parses hfStep; it is used for each link's
        /// CommandArgument, and null or non-numeric input gives 0.
        /// </summary>
        private int? GetStep(string step)
        {
            if (step == null)
            {
                return 0;
            }
            else
            {
                int temp;
                int.TryParse(step, out temp);
                return temp;
            }
        }

        //获取StopReason
        private int? GetStopReason()
        {
            if (this.hfStopReasonID == null)
            {
                return null;
            }
            else
            {
                // An empty or non-numeric stop reason parses to 0, not null.
                int temp;
                int.TryParse(this.hfStopReasonID.Value, out temp);
                return temp;
            }
        }

        protected void btnUpload_Click(object sender, EventArgs e)
        {
            string path = "";
            BusinessLogic.Action.Attachment attachment = new BusinessLogic.Action.Attachment();
            if (this.fu.HasFile)
            {
                // 4194304 bytes is 4 × 1024 × 1024, the 4 MB limit in the message; FileBytes holds
                // the whole upload in memory before this check runs.
                if (this.fu.FileBytes.GetLength(0) > 4194304)
                {
                    lblMessage.Text = "文件大小超过4MB";
                    return;
                }
                
                DirectoryInfo directoryInfo = new DirectoryInfo(Server.MapPath(GetNowPath()));
                // Path.GetFileName keeps only the last segment of the trimmed client name, so
                // a\b\c.txt becomes c.txt.
                string fileName = Path.GetFileName(this.fu.FileName.Trim());

                // The folder lies under the web root: types the server would run are refused.
                if (!IsUnderFolder(Server.MapPath("..\\Attachment\\"), directoryInfo.FullName)
                    || Array.IndexOf(new string[] { ".aspx", ".asmx", ".ashx", ".axd", ".rem", ".soap", ".svc", ".config" }, Path.GetExtension(fileName).ToLowerInvariant()) >= 0)
                {
                    lblMessage.Text = "上传失败";
                    return;
                }
                
                // The step folder is created on the first upload for that line stop and step.
                if (!directoryInfo.Exists)
                {
                    directoryInfo.Create();
                }

                try
                {
                    bool bSameFileExist = false;
                    //判断是否存在同名文件
                    FileInfo[] allFiles = directoryInfo.GetFiles("*.*");
                    // The name match is exact and case-sensitive after trimming, so an existing
                    // file blocks only an upload with the same spelling.
                    foreach (FileInfo oneFile in allFiles)
                    {
                        if (oneFile.Name.Trim() == fileName)
                        {
                            bSameFileExist = true;
                        }
                    }
                    if (!bSameFileExist)
                    {
                        path = GetNowPath() + fileName;
                        string savePath = Server.MapPath(path);
                        // A second check makes sure the final save path stays inside the step
                        // folder.
                        if (!IsUnderFolder(directoryInfo.FullName, savePath))
                        {
                            lblMessage.Text = "上传失败";
                            ddlAttach.DataBind();
                            return;
                        }
                        this.fu.SaveAs(savePath);

                        // The stop reason is passed as null here even when one came in the query
                        // string.
                        attachment.InsertAttachment(hfLineStopID.Value, null, GetStep(), path);
                        lblMessage.Text = "上传成功";
                    }
                    else
                    {
                        lblMessage.Text = "上传失败";
                    }

                }
                catch
                {
                    lblMessage.Text = "上传失败";
                }
            }
            else
            {
                lblMessage.Text = "上传失败";
            }
            // Reached on every branch except the size and type rejections above, which return
            // without rebinding.
            ddlAttach.DataBind();
        }

        protected void dtsAttach_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            // Binding is cancelled until both lineStopID and step are set; otherwise the list is
            // emptied before the new rows arrive.
            if (e.InputParameters["lineStopID"] == null || e.InputParameters["step"] == null)
            {
                e.Cancel = true;
            }
            else
            {
                ddlAttach.Items.Clear();
                e.Cancel = false;
            }
        }

        protected void ddlAttach_DataBound(object sender, EventArgs e)
        {
            //进一步截取文件名
            for (int i = 0; i < ddlAttach.Items.Count; ++i)
            {
                // SetFileName reduces each item's text to a display name; items that end up empty
                // are removed and i steps back so the next item is not skipped.
                ddlAttach.Items[i].Text = BusinessLogic.Action.Attachment.SetFileName(ddlAttach.Items[i].Text);
                if (String.IsNullOrEmpty(ddlAttach.Items[i].Text))
                {
                    ddlAttach.Items.RemoveAt(i);
                    --i;
                }
                else
                {
                    // Kept items get their value rewritten by ConverntPath, which is the value
                    // later used for the link and download.
                    ddlAttach.Items[i].Value = BusinessLogic.Action.Attachment.ConverntPath(ddlAttach.Items[i].Value);
                }
            }

            // A placeholder with an empty value is appended last and selected, so after every bind
            // nothing is chosen and download finds no selection.
            ListItem li = new ListItem();
            li.Text = "please select";
            li.Value = "";
            ddlAttach.Items.Add(li);
            ddlAttach.SelectedIndex = ddlAttach.Items.Count-1;
            
        }


        protected void ddlAttach_SelectedIndexChanged(object sender, EventArgs e)
        {
            string path = ddlAttach.SelectedValue;  
            
            // The empty placeholder leaves hfAttach unchanged; otherwise ToAbsolute turns the
            // value into a site-root path, and the request's scheme and authority are prefixed to
            // form a full URL.
            if (!String.IsNullOrEmpty(path))
            {
                path = VirtualPathUtility.ToAbsolute(path);

                //加上站点
                path = HttpContext.Current.Request.Url.Scheme +
                    "://" + HttpContext.Current.Request.Url.Authority +
                    path;
                
                hfAttach.Value = path;
            }
        }

        /// <summary>
        /// Each step link clears the current link and list, stores its CommandArgument as the step
        /// (non-numeric becomes 0), and rebinds to list that step's files.
        /// </summary>
        protected void Step_Command(object sender, CommandEventArgs e)
        {
            hfAttach.Value = "";
            ddlAttach.Items.Clear();
            int step;
            int.TryParse(e.CommandArgument.ToString(),out step);
            hfStep.Value = step.ToString();
            ddlAttach.DataBind();
        }

        protected void btnDownload_Click(object sender, EventArgs e)
        {
             if (!String.IsNullOrEmpty(ddlAttach.SelectedValue))
            {
                // The client file name is the displayed text; the existence check uses GetNowPath
                // plus that name, while the bytes are written from the item's value.
                string fileName = ddlAttach.SelectedItem.Text;//客户端保存的文件名
                string filePath = GetNowPath() + ddlAttach.SelectedItem.Text.Trim();

                FileInfo fi = new FileInfo(Server.MapPath(filePath));

                if (fi.Exists)
                {
                    // The name is URL-encoded in the header, and End stops the response once the
                    // file is written.
                    HttpContext.Current.Response.AddHeader( "Content-Disposition", "attachment; filename=" + HttpContext.Current.Server.UrlEncode(fileName));
                    HttpContext.Current.Response.ContentType = MimeMapping.GetMimeMapping(fileName);
                    HttpContext.Current.Response.WriteFile(ddlAttach.SelectedValue);
                    HttpContext.Current.Response.End();	
                }
                else
                {
                    lblMessage.Text = "文件不存在";
                }
            }
        }

        protected void bteDel_Click(object sender, EventArgs e)
        {
            
            string path = ddlAttach.SelectedValue;
            string filePath = GetNowPath() + ddlAttach.SelectedItem.Text.Trim();
            BusinessLogic.Action.Attachment attachment = new BusinessLogic.Action.Attachment();
            try
            {
                // The record is removed only if the file path resolves under the attachment root.
                if (!IsUnderFolder(Server.MapPath("..\\Attachment\\"), Server.MapPath(filePath)))
                {
                    lblMessage.Text = "删除附件失败";
                    ddlAttach.DataBind();
                    return;
                }
                // The record is deleted before the file, so a failure here leaves the file on disk
                // and returns early.
                attachment.DeleteAttachment(filePath);
            }
            catch(Exception ex)
            {
                lblMessage.Text = "删除附件失败";
                ddlAttach.DataBind();
                return;
            }
            

            try
            {
                FileInfo fileD = new FileInfo(Server.MapPath(filePath));
                fileD.Delete();

            }
            catch (Exception ex)
            {
                lblMessage.Text = "删除附件失败";
                this.ddlAttach.DataBind();
                return;
            }
            
            
            lblMessage.Text = "删除附件成功";
            this.hfAttach.Value = "";
            ddlAttach.DataBind();

            // InitCom reruns with the query-string state so that in view mode the link buttons
            // reflect whether files remain.
            int state;
            int.TryParse(Request.QueryString["state"], out state);
            InitCom(state);
        }


        private string GetNowPath()
        {
            // The path is relative to the page, e.g. line stop 7 at step 2 gives
            // ..\Attachment\7\2\.
            return "..\\Attachment\\" + hfLineStopID.Value + "\\" + hfStep.Value + "\\";
        }

        private static bool IsUnderFolder(string folder, string path)
        {
            // GetFullPath resolves .. segments, and the root gets exactly one trailing separator
            // so a sibling like Attachment2 cannot match as a prefix of Attachment; the comparison
            // ignores case.
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }


    }
}
