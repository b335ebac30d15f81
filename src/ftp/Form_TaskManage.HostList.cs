using System;
using System.Windows.Forms;
using FluentFTP;
using System.Data;
using System.Text;
using SELDABEX;

namespace zenmeVan.ftp
{
    public partial class Form_TaskManage//任务管理
    {

        private void Form_TaskManage_Load(object sender,EventArgs e){ 
            AdjustLayout();  this.LoadHostGrid();
        }

        private void LoadHostGrid()
        {
            connectionGrid.DataSource = this.GetHostTable();
            connectionGrid.Columns[0].Width = 60;
            connectionGrid.Columns[1].Width = 100;
            connectionGrid.Columns[2].Width = 100;
            connectionGrid.Columns[3].Width = 100;
            connectionGrid.Columns[5].Width = connectionGrid.Width - 360;          
            connectionGrid.Columns[connectionGrid.Columns.Count-1].Visible = false;
        }
   
        public DataTable GetHostTable()
        {
          DataTable dtb = new DataTable();
            

            string hostText;
            string[] fields;
            string[] datafields;
            int i;
            DataRow dr;
            int n;

            dtb.Columns.Add((string)LookupByIndex(27604));
            dtb.Columns.Add(ResourceStrings.StringLookup.GetString(19888));
            dtb.Columns.Add((string)LookupByIndex(19896));
            dtb.Columns.Add((string)LookupByIndex(19906));
            dtb.Columns.Add(ResourceStrings.StringLookup.GetString(27696));
            dtb.Columns.Add(ResourceStrings.StringLookup.GetString(19940));
            dtb.Columns.Add(ResourceStrings.StringLookup.GetString(26184));

            hostText = (string)GetFtpHost(SELDABEX.AppGlobals.DB);
            fields = hostText.Split(new string[] {(string)LookupByIndex(846) }, StringSplitOptions.RemoveEmptyEntries);
            i = 0;
            foreach (var field in fields)
            {
                i++;
                datafields=field.Split(new char[]{','});
                if(datafields.Length>5){

                    dr = dtb.NewRow();  
                    dr[0] = i;  

                    n = 1;
                    while (n < dtb.Columns.Count){
                        dr[n] = datafields[n-1];
                        n++;
                    }
                    
                    dtb.Rows.Add(dr);  
                }
            }

            return dtb;
        }


        private void OnIgnoredEventA(object sender,EventArgs e){
            
        }
        
        private void OnIgnoredEventB(object sender, EventArgs e)
        {
           
        }
        

        private void AdjustLayout()
        {
            
        }

        private void OnIgnoredEventD(object sender,EventArgs e){
         
        }

        private void OnForwardedEvent(object sender,EventArgs e){

            this.HandleForwardedEvent(sender,e); 
          }

        private void HandleForwardedEvent(object sender,EventArgs e){
           
        }

        private void OnLayoutEventA(object sender,EventArgs e){

            this.AdjustLayout(); 
        }
        


        private void OnLayoutEventB(object sender,EventArgs e){
            this.AdjustLayout(); 
        }
        


        private string BuildFilterArguments(){

            string ox="";
            string constr="";
            string hosts="";
            CheckBox c=null;
            bool isRange = filterMode==1;
            bool isList = filterMode==2;

            if(isRange){
                for(int i=1;i<32;i++)
                    ox = ox + i.ToString() + ResourceStrings.StringLookup.GetString(122);
                ox = ResourceStrings.StringLookup.GetString(27716) + ox.Trim();
                return ox;
            }

            ox = (string)LookupByIndex(27728) + hosts.Trim() + listSeparator;

            if(!isList) return ox;

            foreach (Control o in detailPanelTwo.Controls) { 
                c=o as CheckBox; 
                if(c==null) continue;

                if(c.Checked && c.Text==(string)LookupByIndex(23286)) 
                    ox += (string)LookupByIndex(27744);
                if(c.Checked && c.Text==(string)LookupByIndex(23294)) 
                    ox += (string)LookupByIndex(27752);
                if(c.Checked && c.Text==(string)LookupByIndex(23302)) 
                    ox += ResourceStrings.StringLookup.GetString(27760);
                if(c.Checked && c.Text==ResourceStrings.StringLookup.GetString(23310)) 
                    ox += ResourceStrings.StringLookup.GetString(27768);
                if(c.Checked && c.Text==ResourceStrings.StringLookup.GetString(23318)) 
                    ox += (string)LookupByIndex(27776);
                if(c.Checked && c.Text==(string)LookupByIndex(25066)) 
                    ox += (string)LookupByIndex(27784);
                if(c.Checked && c.Text==ResourceStrings.StringLookup.GetString(23278)) 
                    ox += ResourceStrings.StringLookup.GetString(27792);
            }

            ox += (string)LookupByIndex(27800) + hosts + listSeparator;
            
            constr=ox;

            return constr;
        }

        private string GetEmptyArguments(){

            string ox="";
            return ox;
 
        }


        private void OnLayoutEventC(object sender,EventArgs e){
            AdjustLayout(); 
        }

        private void OnLayoutEventD(object sender,EventArgs e){
            AdjustLayout(); 
        }

        private void OnLayoutEventE(object sender,EventArgs e){
            AdjustLayout(); 
        }


        private void OnLayoutEventF(object sender,EventArgs e){
            AdjustLayout(); 
        }


        private void OnIgnoredEventC(object sender,EventArgs e){
            


        }

        private void OnLayoutEventG(object sender,EventArgs e){
          this.AdjustLayout(); 
        }

        private void HideHostList(object sender,EventArgs e){
            hostListPanel.Visible=false; 
        }

        private void ShowHostList(object sender,EventArgs e){
            hostListPanel.Visible=true; this.LoadHostGrid(); 
        }

    }
}
