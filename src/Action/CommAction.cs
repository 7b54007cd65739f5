/*
 * Builds pieces of the line-stop action pages. It gathers each stop reason's memo for a line stop
 * from the business layer and a supplier-name web service. It turns analysis types into check
 * boxes that a panel lays out two per row, with client script for single selection and a "more"
 * link. It also returns script templates, email bodies and popup-window scripts. The check-box
 * path runs CreateStorgeList, then CreateControl on the page, and after postback GetTypeChange
 * compares each box with the state recorded when the list was built.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using BusinessLogic.Action;
using BusinessLogic.UserManager;
using LS.WebReference;
using Utility.Tools;

namespace LS.Action
{
    public class CommAction
    {
        private StopReason _stopReason;
        
        /// <summary>
        /// Returns null when the business layer finds no reasons for the line stop. Otherwise it
        /// returns an array of the same length and order as the reasons, each slot holding the
        /// reason name and the memo from GetStopReaonMemoByLS, which costs further calls per
        /// reason.
        /// </summary>
        public StopReasonDetail[] GetStopReasonMemo(string lineStopID)
        {
            StopReasonDetail[] stopReasonDetails = null;
            StopReason[] stopReason;
            CommActionBLL commActionBLL = new CommActionBLL();
            stopReason = commActionBLL.GetStopReasonNameAndIDByLID(lineStopID);
            if (stopReason != null)
            {
            stopReasonDetails = new StopReasonDetail[stopReason.Length];
             if (stopReason != null)
                {
                    for (int i = 0; i < stopReason.Length; i++)
                    {
                        string stopReasonMemo = this.GetStopReaonMemoByLS(lineStopID,
                            stopReason[i].stopReasonID);
                        stopReasonDetails[i].name = stopReason[i].stopReasonName;
                        stopReasonDetails[i].memo = stopReasonMemo;

                    }

                }
            }
            return stopReasonDetails;
        }
        
        public string GetStopReaonMemoByLS(string lineStopID, int stopReasonID)
        {
           CommActionBLL comAction = new CommActionBLL();
            StopReasonMemo stopReasonMemoDetail =
                comAction.GetStopReasonMemoByLS(lineStopID,
                                                stopReasonID);
            
            // Memo type 1 gets a supplier prefix in which each supplier ID is replaced by its name
            // from the AutoComplete service, or kept as the raw ID when the name is empty or the
            // call throws, and each entry ends with "; ". Example: IDs S1 and S2, where only S1
            // resolves to N, give "Supplier Name:N; S2; \nDescription:" plus the memo. With no
            // supplier IDs the prefix is just "Supplier Name:". Any other type returns
            // "Description:" plus the memo.
            if (stopReasonMemoDetail.type == 1)
            {
                string supplierName = "Supplier Name:";
                string[] supplierID= comAction.GetSupplierID(lineStopID, 
                    stopReasonID);
                if(supplierID != null)
                 {
                    // One web-service proxy serves every lookup in the loop.
                    AutoComplete autoCompleteWS = new AutoComplete();
                    for (int i = 0; i < supplierID.Length; i ++ )
                    {
                        // A failed lookup affects only its own entry, and the loop goes on to the
                        // next supplier.
                        try
                        {
                            string supplerNameDetail =
                                autoCompleteWS.getSupplierNameByID(supplierID[i]);
                            if (!string.IsNullOrEmpty(supplerNameDetail))
                            {
                                supplierName += supplerNameDetail;
                            }
                            else
                            {
                                supplierName += supplierID[i];
                            }
                        }
                        catch (Exception ex)
                        {
                            supplierName += supplierID[i];
                        }
                        supplierName += "; ";
                    }
                }
                 supplierName = supplierName + "\nDescription:"
                    + stopReasonMemoDetail.memo;
                 return supplierName;
            }
            else
                return "Description:" + stopReasonMemoDetail.memo;
            


        }
        /// <summary>
        /// Wraps each type in a check box, in list order. Only indices 0 to 3 stay visible; the
        /// rest get display:none until the client "more" link reveals them, so six types leave
        /// boxes 4 and 5 hidden.
        /// </summary>
        public List<CheckBoxUser> CreateStorgeList(List<TypeInfo> type)
        {
            List<CheckBoxUser> checkBoxs = new List<CheckBoxUser>();
            int count = type.Count;
            for (int i = 0; i < count; i++)
            {
                CheckBox checkBox = new CheckBox();
                CheckBoxUser checkBoxUser=new CheckBoxUser();
                checkBox.Text = type[i].typeName;
                checkBox.Checked = type[i].state;
                checkBoxUser.analysisTypeID = type[i].typeID;
                if (i >= 4)
                {
                    checkBox.Style.Add(HtmlTextWriterStyle.Display, "none");
                }
                checkBoxUser.checkBox = checkBox;
                //记录原始状态
                checkBoxUser.sState = type[i].state;
                // GetTypeChange compares the box's later Checked value with this stored state to
                // decide whether the type was added or removed.
                checkBoxs.Add(checkBoxUser);
            }

            return checkBoxs;

        }

        /// <summary>
        /// Each box gets half the panel width less 10 pixels, so two fit per row. For example, a
        /// 400px panel gives halfWidth 200 and 190px boxes, and the "more" script later widens
        /// revealed boxes to '190px'. A null list adds nothing and registers no script.
        /// </summary>
        public void CreateControl(List<CheckBoxUser> list,Panel panel)
        {
            string width="";
            double halfWidth = panel.Width.Value / 2;
            //for right control
            width = Convert.ToString((int)halfWidth-10);

            if (list == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                CheckBox ck = list[i].checkBox;
                ck.Width = (int)halfWidth-10;
                // IDs ck0, ck1 and so on are unique within the panel. The onclick is attached
                // after Add, so ClientID reflects the box's place among the page's naming
                // containers.
                ck.ID = "ck"+i.ToString();
                panel.Controls.Add(ck);
                //for check one
                ck.Attributes.Add("onClick", "SelectOne(" + ck.ClientID + ")");
            }

            Literal lt = new Literal();
            LinkButton lbShowAllType = new LinkButton();
            // The line break and the link become the panel's last two children, which is why the
            // SelectOne script stops two children short.
            lt.Text = " <br />";

            lbShowAllType.Text = ">>>>more";
            lbShowAllType.Attributes.Add("onClick", "javascript:return ShowAllType()");
            // The link shows only when there are more than four types, matching the boxes hidden
            // in CreateStorgeList.
            if (list.Count <= 4)
            {
                lbShowAllType.Style.Add(HtmlTextWriterStyle.Display, "none");

            }
            else
            {
                lbShowAllType.Style.Add(HtmlTextWriterStyle.Display, "inline-block");
            }
            panel.Controls.Add(lt);
            panel.Controls.Add(lbShowAllType);

            //For check one
            string script, scriptShowType;
            string str = scriptCheckOne();
            // The array lines up with the template placeholders: {0} is the function name and {1}
            // the panel's client ID. For ShowAllType, {2} is the quoted pixel width.
            script = ActionTools.format(str, new string[] { "SelectOne", panel.ClientID });
            //For type more



            str = scriptShowAllType();
            scriptShowType = ActionTools.format(str, new string[]{"ShowAllType",
                panel.ClientID,"'"+width+"px'"});

            // Each registration gets a fresh Guid key, so both scripts are emitted; a repeated key
            // for the same page type would be registered only once.
            ScriptManager.RegisterStartupScript(panel.Page, panel.Page.GetType(),
               Guid.NewGuid().ToString(), script, true);

            ScriptManager.RegisterStartupScript(panel.Page, panel.Page.GetType(),
                Guid.NewGuid().ToString(), scriptShowType, true);
           

        }
        //读取原因说明
        /// <summary>
        ///  根据原因显示说明
        /// </summary>
        /// <param name="stopReason">原因数组</param>
        /// <param name="panel">显示的panel</param>
        public void CreateStopMemo(StopReasonDetail[] stopReason, Panel panel)
        {
         // A null array adds nothing. Otherwise each reason adds, in order, its italic name label,
         // its memo box and a horizontal rule.
         if (stopReason != null)
         {
                int counter = stopReason.Length;
                for (int i = 0; i < counter; i++)
                {
                    Label lbReasonName = new Label();
                    TextBox txtResonMemo = new Utility.SmartTextBox();
                    lbReasonName.Text = stopReason[i].name;
                    lbReasonName.Font.Italic = true;
                    txtResonMemo.Text = stopReason[i].memo;
                    txtResonMemo.TextMode = TextBoxMode.MultiLine;
                    txtResonMemo.EnableTheming = false;
                    txtResonMemo.Width = panel.Width;
                    txtResonMemo.Height = 60;
                    txtResonMemo.ReadOnly = true;
                    // Returning false from onkeydown cancels key presses in the browser, on top of
                    // ReadOnly.
                    txtResonMemo.Attributes.Add("onkeydown", "javascript:return false;");
                    panel.Controls.Add(lbReasonName);
                    panel.Controls.Add(txtResonMemo);

                    Literal ret = new Literal();
                    ret.Text = " <hr />";
                    panel.Controls.Add(ret);                    
                }
         }
        }


        /// <summary>
        /// Template for client function {0}(cb), which walks the children of element {1} and leaves
        /// only cb checked among SPAN children wrapping a checkbox input. It stops two children
        /// before the end because CreateControl appends a line break and the "more" link after the
        /// boxes.
        /// </summary>
        public string scriptCheckOne()
        {
            string str = @"function {0}(cb)
                       { 
                          var p = {1}.children.length; 
                          for(var i = 0; i < p-2 ; i ++)
                          {
                            var child ={1}.children[i];
                                if(child.children.length >0 && child.tagName == 'SPAN')
                                {
                                      if(child.children[0].type == 'checkbox')
                                      {
                                          if(child.children[0].id != cb.id)
                                          {
                                             child.children[0].checked = false ;
                                          }
                                          else
                                          {
                                             child.children[0].checked = true ;
                                          }
                                      }
                                }
    
                           }
                        }";
            return str;
        }



        /// <summary>
        /// Template for client function {0}() over the children of panel {1}. SPAN children are set
        /// to inline-block at width {2}, every other child (the line break and the link) is hidden,
        /// and the panel gets a fixed 600px by 50px scrolling style. Returning false stops the
        /// link's postback.
        /// </summary>
        public string scriptShowAllType()
        {
            string str = @"function {0}()
                        {
                           var xxx= {1}.children;
                           var p = xxx.length ;
                           for(i = 0 ; i < p; i++) 
                           {
                              var x = {1}.children[i];
                              if(x.tagName == 'SPAN')
                              {
                                    if(x.style.display = 'none')
                                    {
                                        x.style.display = 'inline-block' ;
                                        x.style.width = {2};
                                    }
                              }
                              else
                              {
                                    x.style.display ='none' ;
                              }
                           }
                           x = {1} ;
                           x.style.cssText = 'OVERFLOW-Y: scroll; WIDTH: 600px; HEIGHT: 50px';
                           return false;
                        }";
            return str;
        }


        //Insert Report Email Body
        public static string InsertEmailBody()
        {
            // {0} is the line stop ID, {2} the title, {3} the block under the divider and {4} what
            // follows the login prompt.
            string body = @"Hi, Guys:<Br/> <br/>LineStopID: {0} waiting for you to deal with {1}<br/>
                  Tiltle: {2}<br/>
                  -------------------------------------------------------------<br/>
                  {3}
                  Please click the URL and login the system<br/>
                  {4}
                ";
            return body;
        }
        //Modify Report Email Body
        public static string ModifyEmailBody()
        {
             // Same slot layout as InsertEmailBody, with {1} filling the subject of "has been
             // modified".
             string body = @"Hi, Guys:<Br/> <br/>LineStopID: {0}  {1} has been modified, please check it.<br/>
                  Tiltle: {2}<br/>
                  -------------------------------------------------------------<br/>
                  {3}
                  Please click the URL and login the system<br/>
                  {4}
                ";
            return body;

        }

       public static  string DoSumbit()
       {
           // Template for client function {0}(), which sets style.display of every child of
           // element {1} to {2}. The caller passes {2} already quoted, e.g. "'none'".
           string str = @"function {0}()
                             {
                                if(typeof({1}) != 'unknown')
                                {
                                    var x = {1} ;
                                    for(i = 0 ; i < x.children.length; i++)
                                    {
                                        var y = x.children[i];
                                        y.style.display = {2};
                                    } 
                                }
                                     
                             }";
           return str;
       }

       public static string GetModifyState()
       {
           // Template for client function {0}(), which enables element {3} when elements {1} and
           // {2} hold different values and disables it when they match.
           string str = @"function {0}()
                {
                    var x = {1} ;
                    var y = {2} ;
                    var z = {3} ;
                    if(x.value != y.value)
                    {
                        z.disabled = false;
                    } 
                    else
                    {
                        z.disabled= true ;
                    }
                }";
           return str;
       }


        /// <summary>
        /// Opens the attachment page for the line stop and step with state=1; ID 7 and step 2 give
        /// "../Attachment/Attachment.aspx?lineStopID=7&amp;step=2&amp;state=1". A message other
        /// than "" wraps the popup in a confirm dialog, and null also differs from "", yielding an
        /// empty confirm. With refesh set, the page must define a client function named refesh,
        /// which becomes the close callback.
        /// </summary>
        public static void UploadFile(System.Web.UI.Page page, string linestopID,int step, string message,bool refesh)
        {
            string js;
            string fileUrl = "";
           fileUrl += "../Attachment/Attachment.aspx?lineStopID=";
           fileUrl += linestopID;
           fileUrl += "&step="+step+"&state=1";
           // Mono reads a partial postback's script as XML: the url's "&" must sit in a CDATA section.
           js = "<script type=\"text/javascript\">//<![CDATA[\n";
            if (message != "")
            {
                js += "if(confirm('" + message + "')){\n ";
            }
           js += " var win = new Window({className: \"mac_os_x\", width:520, height:200,";
           js += "url: \"" +fileUrl + "\", draggable:false, wiredDrag: false});\n";
           if (refesh)
           {
               js += "win.setCloseCallback(refesh)\n";
           }
           js += "win.showCenter();\n";
           if (message != "")
           {
               js += "}";
           }
           js += "//]]></script>";
            
            // The fixed key "inclick" allows one such script per page type per request. The script
            // tags are written by hand, so addScriptTags is false.
            ScriptManager.RegisterStartupScript(page, page.GetType(),
               "inclick", js, false);
        }


        public static void OpenFinished(System.Web.UI.Page page, string linestopID,bool refesh)
        {
            string js;
            string finishedUrl = "";
            // A null line stop ID opens the finished page without a query string; the popup is 700
            // by 700 and registered under the fixed key "aspFinished".
            if (linestopID != null)
            {
                finishedUrl += "../Action/Finished.aspx?lineStopID=";
                finishedUrl += linestopID;
            }
            else
            {
                finishedUrl += "../Action/Finished.aspx";
            }

            js = "<script type=\"text/javascript\"> \n";
            js += " var win = new Window({className: \"mac_os_x\", width:700, height:700,";
            js += "url: \"" + finishedUrl + "\", draggable:false, wiredDrag: false});\n";
            
            if (refesh)
            {
                js += "win.setCloseCallback(refesh)\n";
            }
            js += "win.showCenter();\n";
            js += "</script>";

            ScriptManager.RegisterStartupScript(page, page.GetType(),
               "aspFinished", js, false);

        }


        public static void RegisterView(System.Web.UI.Page page,string sm,bool refesh)
        {
             // sm is pasted in as a script expression, so callers pass something that evaluates on
             // the client to the line stop ID; when it evaluates to null, nothing opens. The
             // function opens the attachment page with state=2 and returns false, cancelling the
             // clicked control's default action.
             String script=@"
                        function View_Attachment()
                        {
                            var lineStopID =" + sm + @";
                            if(lineStopID != null)
                            {
                                var path = '../Attachment/Attachment.aspx?lineStopID=' + lineStopID +'&state=2' ;
                                var win = new Window({className:""mac_os_x"", width:550, height:300,
                                url: path, draggable:false, wiredDrag: false});";
                            if (refesh)
                            {
                                script += "win.setCloseCallback(refesh);";
                            }
                           script+=@"win.showCenter();

                            }
                            return false;
                         }";


            // Registered once per page type under the key "ddad".
            ScriptManager.RegisterClientScriptBlock(page, page.GetType(),
                "ddad", script, true);


        }


        //Set user name
        public void  SetUserName(FormView fv, string sUserID,string dUserName)
        {
            // sUserID is first taken as the ID of a Label in the FormView whose text holds the
            // user ID; if no such label exists, sUserID itself is used as the user ID. The result
            // goes into the label named dUserName, and nothing happens when that label cannot be
            // found.
            UserInfoManagerBLL userManager =new UserInfoManagerBLL();
            Label lb_UserID=(Label)fv.FindControl(sUserID);
            Label dName = (Label)fv.FindControl(dUserName);
            if (lb_UserID != null && dName != null)
            {
               dName.Text = userManager.GetUserInShortByUserIDString(lb_UserID.Text);

            }
            else if (lb_UserID == null && sUserID != null && dName != null)
            {
                dName.Text = userManager.GetUserInShortByUserIDString(sUserID);
            }
        }

      /// <summary>
      /// Fills addTypeID with types now checked but originally unchecked, fills removeTypeID with
      /// the reverse, and returns true when either list gained an entry. The checked count must
      /// then equal muiltType: fewer throws CLAE0005, and more throws CLAE0006 with muiltType in
      /// the text, so muiltType 1 with two boxes checked throws CLAE0006. The lists are already
      /// filled when either exception is thrown.
      /// </summary>
      public bool GetTypeChange(List<int> addTypeID,List<int> removeTypeID,List<CheckBoxUser> listType,int muiltType)
       {
         bool haveType=false;
         int count=0;
         for (int i = 0; i < listType.Count; i++)
         {
             if (listType[i].checkBox.Checked)
             {
                 if (listType[i].checkBox.Checked != listType[i].sState)
                 {
                  addTypeID.Add(listType[i].analysisTypeID);
                  haveType = true;
                 }

             }
             else
             {
                 if (listType[i].checkBox.Checked != listType[i].sState)
                 {
                     removeTypeID.Add(listType[i].analysisTypeID);
                     haveType = true ; 
                 }

             }


         }

         for (int i = 0; i < listType.Count; i++)
         {
             if (listType[i].checkBox.Checked)
             {
                 count++;
             }
         }
         
         if (muiltType != count)
         {
             if (muiltType > count)
             {
                 throw new Exception("CLAE0005-R:请选择分析类型");
             }
             else
             {
                 const string s = "CLAE0006-R:请选择分析类型分析类型只能选择{0}个";
                 string msg  = ActionTools.format(s, new string[]{muiltType.ToString()});
                 throw new Exception(msg);
             }
         }
         return haveType;
       }
    }

  }
