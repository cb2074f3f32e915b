/*
 * Builds the text of one SQL statement (SELECT, DELETE, UPDATE or INSERT) for a single table. The
 * user picks the table and then moves column names between paired list boxes on four tabs. Every
 * event handler sends an integer command code to Gen_Act_Cmd, which either reloads the lists,
 * moves items between them, or assembles the statement. The selected tab sets intSQLFlg, and that
 * flag decides which statement command 2 builds. The finished text goes into GVals.SingleSQL,
 * which command 1 clears at load. The form then closes and disposes itself, so that static value
 * is the only way the result leaves this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace SQLEndia
{
    /// <summary>
    /// frmSingleTableSQL の概要の説明です。
    /// </summary>
    public class frmSingleTableSQL : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Almost every command reads SelectedItem from this drop-down list. If the list is empty,
        /// SelectedItem is null and ToString throws. The catch in Gen_Act_Cmd then shows the
        /// exception in a dialog.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbTables;
        private System.Windows.Forms.RadioButton rdoSelect;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.RadioButton rdoINSERT;
        private System.Windows.Forms.RadioButton rdoDELETE;
        private System.Windows.Forms.RadioButton rdoUPDATE;
        private System.Windows.Forms.ListBox lstSelectSrc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstSelectDes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabSQL;
        private System.Windows.Forms.TabPage tabSelect;
        private System.Windows.Forms.TabPage tabDelete;
        private System.Windows.Forms.TabPage tabUpdate;
        private System.Windows.Forms.TabPage tabInsert;
        private System.Windows.Forms.ListBox lstSelectDesDown;
        private System.Windows.Forms.ListBox lstSelectSrcDown;
        private System.Windows.Forms.Button cmdSelectToRight;
        private System.Windows.Forms.Button cmdSelectToLeft;
        private System.Windows.Forms.Button cmdSelectToRightAll;
        private System.Windows.Forms.Button cmdSelectToLeftAll;
        private System.Windows.Forms.Button cmdSelectToRightDown;
        private System.Windows.Forms.Button cmdSelectToLeftAllDown;
        private System.Windows.Forms.Button cmdSelectToRightAllDown;
        private System.Windows.Forms.Button cmdSelectToLeftDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox lstDeleteTo;
        private System.Windows.Forms.ListBox lstDeleteFrom;
        private System.Windows.Forms.Button btnDeleteAllToLeft;
        private System.Windows.Forms.Button btnDeleteAllToRight;
        private System.Windows.Forms.Button btnDeleteToLeft;
        private System.Windows.Forms.Button btnDeleteToRight;
        private System.Windows.Forms.Button btnInsertAllToLeft;
        private System.Windows.Forms.Button btnInsertAllToRight;
        private System.Windows.Forms.Button btnInsertToLeft;
        private System.Windows.Forms.Button btnInsertToRight;
        private System.Windows.Forms.ListBox lstInsertTo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox lstInsertFrom;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox lstUpdateToDown;
        private System.Windows.Forms.ListBox lstUpdateFromDown;
        private System.Windows.Forms.Button btnUpdateAllToLeft;
        private System.Windows.Forms.Button btnUpdateAllToRight;
        private System.Windows.Forms.Button btnUpdateToLeft;
        private System.Windows.Forms.Button btnUpdateToRight;
        private System.Windows.Forms.ListBox lstUpdateTo;
        private System.Windows.Forms.ListBox lstUpdateFrom;
        private System.Windows.Forms.Button btnUpdateToLeftDown;
        private System.Windows.Forms.Button btnUpdateToRightDown;
        private System.Windows.Forms.Button btnUpdateAllToLeftDown;
        private System.Windows.Forms.Button btnUpdateAllToRightDown;
        private System.Windows.Forms.Label lblRecordCount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the statement kind for command 2: 1 SELECT, 2 DELETE, 3 UPDATE, 4 INSERT. It
        /// starts at 1 to match tabSelect, because tabSQL opens on index 0 without a tab change
        /// setting the flag.
        /// </summary>
        private int intSQLFlg = 1;

        public frmSingleTableSQL()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it keeps its null initializer and
            // only base.Dispose does any work.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSingleTableSQL));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTables = new System.Windows.Forms.ComboBox();
            this.rdoSelect = new System.Windows.Forms.RadioButton();
            this.rdoINSERT = new System.Windows.Forms.RadioButton();
            this.rdoDELETE = new System.Windows.Forms.RadioButton();
            this.rdoUPDATE = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.tabSQL = new System.Windows.Forms.TabControl();
            this.tabSelect = new System.Windows.Forms.TabPage();
            this.cmdSelectToLeftAllDown = new System.Windows.Forms.Button();
            this.cmdSelectToRightAllDown = new System.Windows.Forms.Button();
            this.cmdSelectToLeftDown = new System.Windows.Forms.Button();
            this.cmdSelectToRightDown = new System.Windows.Forms.Button();
            this.lstSelectDesDown = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstSelectSrcDown = new System.Windows.Forms.ListBox();
            this.cmdSelectToLeftAll = new System.Windows.Forms.Button();
            this.cmdSelectToRightAll = new System.Windows.Forms.Button();
            this.cmdSelectToLeft = new System.Windows.Forms.Button();
            this.cmdSelectToRight = new System.Windows.Forms.Button();
            this.lstSelectDes = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstSelectSrc = new System.Windows.Forms.ListBox();
            this.tabDelete = new System.Windows.Forms.TabPage();
            this.btnDeleteAllToLeft = new System.Windows.Forms.Button();
            this.btnDeleteAllToRight = new System.Windows.Forms.Button();
            this.btnDeleteToLeft = new System.Windows.Forms.Button();
            this.btnDeleteToRight = new System.Windows.Forms.Button();
            this.lstDeleteTo = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lstDeleteFrom = new System.Windows.Forms.ListBox();
            this.tabUpdate = new System.Windows.Forms.TabPage();
            this.btnUpdateAllToLeftDown = new System.Windows.Forms.Button();
            this.btnUpdateAllToRightDown = new System.Windows.Forms.Button();
            this.btnUpdateToLeftDown = new System.Windows.Forms.Button();
            this.btnUpdateToRightDown = new System.Windows.Forms.Button();
            this.lstUpdateToDown = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lstUpdateFromDown = new System.Windows.Forms.ListBox();
            this.btnUpdateAllToLeft = new System.Windows.Forms.Button();
            this.btnUpdateAllToRight = new System.Windows.Forms.Button();
            this.btnUpdateToLeft = new System.Windows.Forms.Button();
            this.btnUpdateToRight = new System.Windows.Forms.Button();
            this.lstUpdateTo = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lstUpdateFrom = new System.Windows.Forms.ListBox();
            this.tabInsert = new System.Windows.Forms.TabPage();
            this.btnInsertAllToLeft = new System.Windows.Forms.Button();
            this.btnInsertAllToRight = new System.Windows.Forms.Button();
            this.btnInsertToLeft = new System.Windows.Forms.Button();
            this.btnInsertToRight = new System.Windows.Forms.Button();
            this.lstInsertTo = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lstInsertFrom = new System.Windows.Forms.ListBox();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tabSQL.SuspendLayout();
            this.tabSelect.SuspendLayout();
            this.tabDelete.SuspendLayout();
            this.tabUpdate.SuspendLayout();
            this.tabInsert.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "テーブル：";
            // 
            // cmbTables
            // 
            this.cmbTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTables.Location = new System.Drawing.Point(88, 8);
            this.cmbTables.Name = "cmbTables";
            this.cmbTables.Size = new System.Drawing.Size(300, 24);
            this.cmbTables.TabIndex = 2;
            this.cmbTables.SelectedIndexChanged += new System.EventHandler(this.cmbTables_SelectedIndexChanged);
            // 
            // rdoSelect
            // 
            this.rdoSelect.Checked = true;
            this.rdoSelect.Location = new System.Drawing.Point(424, 504);
            this.rdoSelect.Name = "rdoSelect";
            this.rdoSelect.TabIndex = 4;
            this.rdoSelect.TabStop = true;
            this.rdoSelect.Text = "SELECT";
            // 
            // rdoINSERT
            // 
            this.rdoINSERT.Location = new System.Drawing.Point(554, 538);
            this.rdoINSERT.Name = "rdoINSERT";
            this.rdoINSERT.TabIndex = 5;
            this.rdoINSERT.Text = "INSERT";
            // 
            // rdoDELETE
            // 
            this.rdoDELETE.Location = new System.Drawing.Point(554, 504);
            this.rdoDELETE.Name = "rdoDELETE";
            this.rdoDELETE.TabIndex = 6;
            this.rdoDELETE.Text = "DELETE";
            // 
            // rdoUPDATE
            // 
            this.rdoUPDATE.Location = new System.Drawing.Point(424, 538);
            this.rdoUPDATE.Name = "rdoUPDATE";
            this.rdoUPDATE.TabIndex = 7;
            this.rdoUPDATE.Text = "UPDATE";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(246, 422);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(98, 36);
            this.cmdOK.TabIndex = 9;
            this.cmdOK.Text = "生成";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // tabSQL
            // 
            this.tabSQL.Controls.Add(this.tabSelect);
            this.tabSQL.Controls.Add(this.tabDelete);
            this.tabSQL.Controls.Add(this.tabUpdate);
            this.tabSQL.Controls.Add(this.tabInsert);
            this.tabSQL.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
            this.tabSQL.Location = new System.Drawing.Point(6, 44);
            this.tabSQL.Name = "tabSQL";
            this.tabSQL.SelectedIndex = 0;
            this.tabSQL.Size = new System.Drawing.Size(590, 368);
            this.tabSQL.TabIndex = 10;
            this.tabSQL.SelectedIndexChanged += new System.EventHandler(this.tabSQL_SelectedIndexChanged);
            // 
            // tabSelect
            // 
            this.tabSelect.Controls.Add(this.cmdSelectToLeftAllDown);
            this.tabSelect.Controls.Add(this.cmdSelectToRightAllDown);
            this.tabSelect.Controls.Add(this.cmdSelectToLeftDown);
            this.tabSelect.Controls.Add(this.cmdSelectToRightDown);
            this.tabSelect.Controls.Add(this.lstSelectDesDown);
            this.tabSelect.Controls.Add(this.label3);
            this.tabSelect.Controls.Add(this.lstSelectSrcDown);
            this.tabSelect.Controls.Add(this.cmdSelectToLeftAll);
            this.tabSelect.Controls.Add(this.cmdSelectToRightAll);
            this.tabSelect.Controls.Add(this.cmdSelectToLeft);
            this.tabSelect.Controls.Add(this.cmdSelectToRight);
            this.tabSelect.Controls.Add(this.lstSelectDes);
            this.tabSelect.Controls.Add(this.label2);
            this.tabSelect.Controls.Add(this.lstSelectSrc);
            this.tabSelect.Location = new System.Drawing.Point(4, 25);
            this.tabSelect.Name = "tabSelect";
            this.tabSelect.Size = new System.Drawing.Size(582, 339);
            this.tabSelect.TabIndex = 0;
            this.tabSelect.Text = "SELECT";
            // 
            // cmdSelectToLeftAllDown
            // 
            this.cmdSelectToLeftAllDown.Location = new System.Drawing.Point(306, 290);
            this.cmdSelectToLeftAllDown.Name = "cmdSelectToLeftAllDown";
            this.cmdSelectToLeftAllDown.Size = new System.Drawing.Size(66, 23);
            this.cmdSelectToLeftAllDown.TabIndex = 13;
            this.cmdSelectToLeftAllDown.Text = "<<";
            this.cmdSelectToLeftAllDown.Click += new System.EventHandler(this.cmdSelectToLeftAllDown_Click);
            // 
            // cmdSelectToRightAllDown
            // 
            this.cmdSelectToRightAllDown.Location = new System.Drawing.Point(306, 260);
            this.cmdSelectToRightAllDown.Name = "cmdSelectToRightAllDown";
            this.cmdSelectToRightAllDown.Size = new System.Drawing.Size(66, 23);
            this.cmdSelectToRightAllDown.TabIndex = 12;
            this.cmdSelectToRightAllDown.Text = ">>";
            this.cmdSelectToRightAllDown.Click += new System.EventHandler(this.cmdSelectToRightAllDown_Click);
            // 
            // cmdSelectToLeftDown
            // 
            this.cmdSelectToLeftDown.Location = new System.Drawing.Point(306, 230);
            this.cmdSelectToLeftDown.Name = "cmdSelectToLeftDown";
            this.cmdSelectToLeftDown.Size = new System.Drawing.Size(66, 23);
            this.cmdSelectToLeftDown.TabIndex = 11;
            this.cmdSelectToLeftDown.Text = "<";
            this.cmdSelectToLeftDown.Click += new System.EventHandler(this.cmdSelectToLeftDown_Click);
            // 
            // cmdSelectToRightDown
            // 
            this.cmdSelectToRightDown.Location = new System.Drawing.Point(306, 200);
            this.cmdSelectToRightDown.Name = "cmdSelectToRightDown";
            this.cmdSelectToRightDown.Size = new System.Drawing.Size(66, 23);
            this.cmdSelectToRightDown.TabIndex = 10;
            this.cmdSelectToRightDown.Text = ">";
            this.cmdSelectToRightDown.Click += new System.EventHandler(this.cmdSelectToRightDown_Click);
            // 
            // lstSelectDesDown
            // 
            this.lstSelectDesDown.HorizontalScrollbar = true;
            this.lstSelectDesDown.ItemHeight = 16;
            this.lstSelectDesDown.Location = new System.Drawing.Point(384, 180);
            this.lstSelectDesDown.Name = "lstSelectDesDown";
            this.lstSelectDesDown.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstSelectDesDown.Size = new System.Drawing.Size(188, 148);
            this.lstSelectDesDown.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
            this.label3.Location = new System.Drawing.Point(4, 180);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 18);
            this.label3.TabIndex = 8;
            this.label3.Text = "条件フィールド：";
            // 
            // lstSelectSrcDown
            // 
            this.lstSelectSrcDown.HorizontalScrollbar = true;
            this.lstSelectSrcDown.ItemHeight = 16;
            this.lstSelectSrcDown.Location = new System.Drawing.Point(104, 180);
            this.lstSelectSrcDown.Name = "lstSelectSrcDown";
            this.lstSelectSrcDown.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstSelectSrcDown.Size = new System.Drawing.Size(188, 148);
            this.lstSelectSrcDown.TabIndex = 7;
            // 
            // cmdSelectToLeftAll
            // 
            this.cmdSelectToLeftAll.Location = new System.Drawing.Point(306, 120);
            this.cmdSelectToLeftAll.Name = "cmdSelectToLeftAll";
            this.cmdSelectToLeftAll.Size = new System.Drawing.Size(66, 23);
            this.cmdSelectToLeftAll.TabIndex = 6;
            this.cmdSelectToLeftAll.Text = "<<";
            this.cmdSelectToLeftAll.Click += new System.EventHandler(this.cmdSelectToLeftAll_Click);
            // 
            // cmdSelectToRightAll
            // 
            this.cmdSelectToRightAll.Location = new System.Drawing.Point(306, 90);
            this.cmdSelectToRightAll.Name = "cmdSelectToRightAll";
            this.cmdSelectToRightAll.Size = new System.Drawing.Size(66, 23);
            this.cmdSelectToRightAll.TabIndex = 5;
            this.cmdSelectToRightAll.Text = ">>";
            this.cmdSelectToRightAll.Click += new System.EventHandler(this.cmdSelectToRightAll_Click);
            // 
            // cmdSelectToLeft
            // 
            this.cmdSelectToLeft.Location = new System.Drawing.Point(306, 60);
            this.cmdSelectToLeft.Name = "cmdSelectToLeft";
            this.cmdSelectToLeft.Size = new System.Drawing.Size(66, 23);
            this.cmdSelectToLeft.TabIndex = 4;
            this.cmdSelectToLeft.Text = "<";
            this.cmdSelectToLeft.Click += new System.EventHandler(this.cmdSelectToLeft_Click);
            // 
            // cmdSelectToRight
            // 
            this.cmdSelectToRight.Location = new System.Drawing.Point(306, 30);
            this.cmdSelectToRight.Name = "cmdSelectToRight";
            this.cmdSelectToRight.Size = new System.Drawing.Size(66, 23);
            this.cmdSelectToRight.TabIndex = 3;
            this.cmdSelectToRight.Text = ">";
            this.cmdSelectToRight.Click += new System.EventHandler(this.cmdSelectToRight_Click);
            // 
            // lstSelectDes
            // 
            this.lstSelectDes.HorizontalScrollbar = true;
            this.lstSelectDes.ItemHeight = 16;
            this.lstSelectDes.Location = new System.Drawing.Point(384, 12);
            this.lstSelectDes.Name = "lstSelectDes";
            this.lstSelectDes.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstSelectDes.Size = new System.Drawing.Size(188, 148);
            this.lstSelectDes.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
            this.label2.Location = new System.Drawing.Point(4, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "選択フィールド：";
            // 
            // lstSelectSrc
            // 
            this.lstSelectSrc.HorizontalScrollbar = true;
            this.lstSelectSrc.ItemHeight = 16;
            this.lstSelectSrc.Location = new System.Drawing.Point(104, 12);
            this.lstSelectSrc.Name = "lstSelectSrc";
            this.lstSelectSrc.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstSelectSrc.Size = new System.Drawing.Size(188, 148);
            this.lstSelectSrc.TabIndex = 0;
            // 
            // tabDelete
            // 
            this.tabDelete.Controls.Add(this.btnDeleteAllToLeft);
            this.tabDelete.Controls.Add(this.btnDeleteAllToRight);
            this.tabDelete.Controls.Add(this.btnDeleteToLeft);
            this.tabDelete.Controls.Add(this.btnDeleteToRight);
            this.tabDelete.Controls.Add(this.lstDeleteTo);
            this.tabDelete.Controls.Add(this.label4);
            this.tabDelete.Controls.Add(this.lstDeleteFrom);
            this.tabDelete.Location = new System.Drawing.Point(4, 25);
            this.tabDelete.Name = "tabDelete";
            this.tabDelete.Size = new System.Drawing.Size(582, 339);
            this.tabDelete.TabIndex = 1;
            this.tabDelete.Text = "DELETE";
            // 
            // btnDeleteAllToLeft
            // 
            this.btnDeleteAllToLeft.Location = new System.Drawing.Point(309, 232);
            this.btnDeleteAllToLeft.Name = "btnDeleteAllToLeft";
            this.btnDeleteAllToLeft.Size = new System.Drawing.Size(66, 23);
            this.btnDeleteAllToLeft.TabIndex = 20;
            this.btnDeleteAllToLeft.Text = "<<";
            this.btnDeleteAllToLeft.Click += new System.EventHandler(this.btnDeleteAllToLeft_Click);
            // 
            // btnDeleteAllToRight
            // 
            this.btnDeleteAllToRight.Location = new System.Drawing.Point(309, 186);
            this.btnDeleteAllToRight.Name = "btnDeleteAllToRight";
            this.btnDeleteAllToRight.Size = new System.Drawing.Size(66, 23);
            this.btnDeleteAllToRight.TabIndex = 19;
            this.btnDeleteAllToRight.Text = ">>";
            this.btnDeleteAllToRight.Click += new System.EventHandler(this.btnDeleteAllToRight_Click);
            // 
            // btnDeleteToLeft
            // 
            this.btnDeleteToLeft.Location = new System.Drawing.Point(309, 140);
            this.btnDeleteToLeft.Name = "btnDeleteToLeft";
            this.btnDeleteToLeft.Size = new System.Drawing.Size(66, 23);
            this.btnDeleteToLeft.TabIndex = 18;
            this.btnDeleteToLeft.Text = "<";
            this.btnDeleteToLeft.Click += new System.EventHandler(this.btnDeleteToLeft_Click);
            // 
            // btnDeleteToRight
            // 
            this.btnDeleteToRight.Location = new System.Drawing.Point(309, 94);
            this.btnDeleteToRight.Name = "btnDeleteToRight";
            this.btnDeleteToRight.Size = new System.Drawing.Size(66, 23);
            this.btnDeleteToRight.TabIndex = 17;
            this.btnDeleteToRight.Text = ">";
            this.btnDeleteToRight.Click += new System.EventHandler(this.btnDeleteToRight_Click);
            // 
            // lstDeleteTo
            // 
            this.lstDeleteTo.HorizontalScrollbar = true;
            this.lstDeleteTo.ItemHeight = 16;
            this.lstDeleteTo.Location = new System.Drawing.Point(384, 12);
            this.lstDeleteTo.Name = "lstDeleteTo";
            this.lstDeleteTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstDeleteTo.Size = new System.Drawing.Size(188, 308);
            this.lstDeleteTo.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
            this.label4.Location = new System.Drawing.Point(4, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 18);
            this.label4.TabIndex = 15;
            this.label4.Text = "条件フィールド：";
            // 
            // lstDeleteFrom
            // 
            this.lstDeleteFrom.HorizontalScrollbar = true;
            this.lstDeleteFrom.ItemHeight = 16;
            this.lstDeleteFrom.Location = new System.Drawing.Point(104, 12);
            this.lstDeleteFrom.Name = "lstDeleteFrom";
            this.lstDeleteFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstDeleteFrom.Size = new System.Drawing.Size(188, 308);
            this.lstDeleteFrom.TabIndex = 14;
            this.lstDeleteFrom.SelectedIndexChanged += new System.EventHandler(this.lstDeleteFrom_SelectedIndexChanged);
            // 
            // tabUpdate
            // 
            this.tabUpdate.Controls.Add(this.btnUpdateAllToLeftDown);
            this.tabUpdate.Controls.Add(this.btnUpdateAllToRightDown);
            this.tabUpdate.Controls.Add(this.btnUpdateToLeftDown);
            this.tabUpdate.Controls.Add(this.btnUpdateToRightDown);
            this.tabUpdate.Controls.Add(this.lstUpdateToDown);
            this.tabUpdate.Controls.Add(this.label6);
            this.tabUpdate.Controls.Add(this.lstUpdateFromDown);
            this.tabUpdate.Controls.Add(this.btnUpdateAllToLeft);
            this.tabUpdate.Controls.Add(this.btnUpdateAllToRight);
            this.tabUpdate.Controls.Add(this.btnUpdateToLeft);
            this.tabUpdate.Controls.Add(this.btnUpdateToRight);
            this.tabUpdate.Controls.Add(this.lstUpdateTo);
            this.tabUpdate.Controls.Add(this.label7);
            this.tabUpdate.Controls.Add(this.lstUpdateFrom);

            this.tabUpdate.Location = new System.Drawing.Point(4, 25);
            this.tabUpdate.Name = "tabUpdate";
            this.tabUpdate.Size = new System.Drawing.Size(582, 339);
            this.tabUpdate.TabIndex = 2;
            this.tabUpdate.Text = "UPDATE";
            // 
            // btnUpdateAllToLeftDown
            // 
            this.btnUpdateAllToLeftDown.Location = new System.Drawing.Point(306, 290);
            this.btnUpdateAllToLeftDown.Name = "btnUpdateAllToLeftDown";
            this.btnUpdateAllToLeftDown.Size = new System.Drawing.Size(66, 23);
            this.btnUpdateAllToLeftDown.TabIndex = 27;
            this.btnUpdateAllToLeftDown.Text = "<<";
            this.btnUpdateAllToLeftDown.Click += new System.EventHandler(this.btnUpdateAllToLeftDown_Click);
            // 
            // btnUpdateAllToRightDown
            // 
            this.btnUpdateAllToRightDown.Location = new System.Drawing.Point(306, 260);
            this.btnUpdateAllToRightDown.Name = "btnUpdateAllToRightDown";
            this.btnUpdateAllToRightDown.Size = new System.Drawing.Size(66, 23);
            this.btnUpdateAllToRightDown.TabIndex = 26;
            this.btnUpdateAllToRightDown.Text = ">>";
            this.btnUpdateAllToRightDown.Click += new System.EventHandler(this.btnUpdateAllToRightDown_Click);
            // 
            // btnUpdateToLeftDown
            // 
            this.btnUpdateToLeftDown.Location = new System.Drawing.Point(306, 230);
            this.btnUpdateToLeftDown.Name = "btnUpdateToLeftDown";
            this.btnUpdateToLeftDown.Size = new System.Drawing.Size(66, 23);
            this.btnUpdateToLeftDown.TabIndex = 25;
            this.btnUpdateToLeftDown.Text = "<";
            this.btnUpdateToLeftDown.Click += new System.EventHandler(this.btnUpdateToLeftDown_Click);
            // 
            // btnUpdateToRightDown
            // 
            this.btnUpdateToRightDown.Location = new System.Drawing.Point(306, 200);
            this.btnUpdateToRightDown.Name = "btnUpdateToRightDown";
            this.btnUpdateToRightDown.Size = new System.Drawing.Size(66, 23);
            this.btnUpdateToRightDown.TabIndex = 24;
            this.btnUpdateToRightDown.Text = ">";
            this.btnUpdateToRightDown.Click += new System.EventHandler(this.btnUpdateToRightDown_Click);
            // 
            // lstUpdateToDown
            // 
            this.lstUpdateToDown.HorizontalScrollbar = true;
            this.lstUpdateToDown.ItemHeight = 16;
            this.lstUpdateToDown.Location = new System.Drawing.Point(384, 180);
            this.lstUpdateToDown.Name = "lstUpdateToDown";
            this.lstUpdateToDown.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstUpdateToDown.Size = new System.Drawing.Size(188, 148);
            this.lstUpdateToDown.TabIndex = 23;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
            this.label6.Location = new System.Drawing.Point(4, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 18);
            this.label6.TabIndex = 22;
            this.label6.Text = "条件フィールド：";
            // 
            // lstUpdateFromDown
            // 
            this.lstUpdateFromDown.HorizontalScrollbar = true;
            this.lstUpdateFromDown.ItemHeight = 16;
            this.lstUpdateFromDown.Location = new System.Drawing.Point(104, 180);
            this.lstUpdateFromDown.Name = "lstUpdateFromDown";
            this.lstUpdateFromDown.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstUpdateFromDown.Size = new System.Drawing.Size(188, 148);
            this.lstUpdateFromDown.TabIndex = 21;
            // 
            // btnUpdateAllToLeft
            // 
            this.btnUpdateAllToLeft.Location = new System.Drawing.Point(306, 120);
            this.btnUpdateAllToLeft.Name = "btnUpdateAllToLeft";
            this.btnUpdateAllToLeft.Size = new System.Drawing.Size(66, 23);
            this.btnUpdateAllToLeft.TabIndex = 20;
            this.btnUpdateAllToLeft.Text = "<<";
            this.btnUpdateAllToLeft.Click += new System.EventHandler(this.btnUpdateAllToLeft_Click);
            // 
            // btnUpdateAllToRight
            // 
            this.btnUpdateAllToRight.Location = new System.Drawing.Point(306, 90);
            this.btnUpdateAllToRight.Name = "btnUpdateAllToRight";
            this.btnUpdateAllToRight.Size = new System.Drawing.Size(66, 23);
            this.btnUpdateAllToRight.TabIndex = 19;
            this.btnUpdateAllToRight.Text = ">>";
            this.btnUpdateAllToRight.Click += new System.EventHandler(this.btnUpdateAllToRight_Click);
            // 
            // btnUpdateToLeft
            // 
            this.btnUpdateToLeft.Location = new System.Drawing.Point(306, 60);
            this.btnUpdateToLeft.Name = "btnUpdateToLeft";
            this.btnUpdateToLeft.Size = new System.Drawing.Size(66, 23);
            this.btnUpdateToLeft.TabIndex = 18;
            this.btnUpdateToLeft.Text = "<";
            this.btnUpdateToLeft.Click += new System.EventHandler(this.btnUpdateToLeft_Click);
            // 
            // btnUpdateToRight
            // 
            this.btnUpdateToRight.Location = new System.Drawing.Point(306, 30);
            this.btnUpdateToRight.Name = "btnUpdateToRight";
            this.btnUpdateToRight.Size = new System.Drawing.Size(66, 23);
            this.btnUpdateToRight.TabIndex = 17;
            this.btnUpdateToRight.Text = ">";
            this.btnUpdateToRight.Click += new System.EventHandler(this.btnUpdateToRight_Click);
            // 
            // lstUpdateTo
            // 
            this.lstUpdateTo.HorizontalScrollbar = true;
            this.lstUpdateTo.ItemHeight = 16;
            this.lstUpdateTo.Location = new System.Drawing.Point(384, 12);
            this.lstUpdateTo.Name = "lstUpdateTo";
            this.lstUpdateTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstUpdateTo.Size = new System.Drawing.Size(188, 148);
            this.lstUpdateTo.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
            this.label7.Location = new System.Drawing.Point(4, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(97, 18);
            this.label7.TabIndex = 15;
            this.label7.Text = "更新フィールド：";
            // 
            // lstUpdateFrom
            // 
            this.lstUpdateFrom.HorizontalScrollbar = true;
            this.lstUpdateFrom.ItemHeight = 16;
            this.lstUpdateFrom.Location = new System.Drawing.Point(104, 12);
            this.lstUpdateFrom.Name = "lstUpdateFrom";
            this.lstUpdateFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstUpdateFrom.Size = new System.Drawing.Size(188, 148);
            this.lstUpdateFrom.TabIndex = 14;
            // 
            // tabInsert
            // 
            this.tabInsert.Controls.Add(this.btnInsertAllToLeft);
            this.tabInsert.Controls.Add(this.btnInsertAllToRight);
            this.tabInsert.Controls.Add(this.btnInsertToLeft);
            this.tabInsert.Controls.Add(this.btnInsertToRight);
            this.tabInsert.Controls.Add(this.lstInsertTo);
            this.tabInsert.Controls.Add(this.label5);
            this.tabInsert.Controls.Add(this.lstInsertFrom);
            this.tabInsert.Location = new System.Drawing.Point(4, 25);
            this.tabInsert.Name = "tabInsert";
            this.tabInsert.Size = new System.Drawing.Size(582, 339);
            this.tabInsert.TabIndex = 3;
            this.tabInsert.Text = "INSERT";
            // 
            // btnInsertAllToLeft
            // 
            this.btnInsertAllToLeft.Location = new System.Drawing.Point(309, 231);
            this.btnInsertAllToLeft.Name = "btnInsertAllToLeft";
            this.btnInsertAllToLeft.Size = new System.Drawing.Size(66, 23);
            this.btnInsertAllToLeft.TabIndex = 27;
            this.btnInsertAllToLeft.Text = "<<";
            this.btnInsertAllToLeft.Click += new System.EventHandler(this.btnInsertAllToLeft_Click);
            // 
            // btnInsertAllToRight
            // 
            this.btnInsertAllToRight.Location = new System.Drawing.Point(309, 185);
            this.btnInsertAllToRight.Name = "btnInsertAllToRight";
            this.btnInsertAllToRight.Size = new System.Drawing.Size(66, 23);
            this.btnInsertAllToRight.TabIndex = 26;
            this.btnInsertAllToRight.Text = ">>";
            this.btnInsertAllToRight.Click += new System.EventHandler(this.btnInsertAllToRight_Click);
            // 
            // btnInsertToLeft
            // 
            this.btnInsertToLeft.Location = new System.Drawing.Point(309, 139);
            this.btnInsertToLeft.Name = "btnInsertToLeft";
            this.btnInsertToLeft.Size = new System.Drawing.Size(66, 23);
            this.btnInsertToLeft.TabIndex = 25;
            this.btnInsertToLeft.Text = "<";
            this.btnInsertToLeft.Click += new System.EventHandler(this.btnInsertToLeft_Click);
            // 
            // btnInsertToRight
            // 
            this.btnInsertToRight.Location = new System.Drawing.Point(309, 93);
            this.btnInsertToRight.Name = "btnInsertToRight";
            this.btnInsertToRight.Size = new System.Drawing.Size(66, 23);
            this.btnInsertToRight.TabIndex = 24;
            this.btnInsertToRight.Text = ">";
            this.btnInsertToRight.Click += new System.EventHandler(this.btnInsertToRight_Click);
            // 
            // lstInsertTo
            // 
            this.lstInsertTo.HorizontalScrollbar = true;
            this.lstInsertTo.ItemHeight = 16;
            this.lstInsertTo.Location = new System.Drawing.Point(384, 12);
            this.lstInsertTo.Name = "lstInsertTo";
            this.lstInsertTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstInsertTo.Size = new System.Drawing.Size(188, 308);
            this.lstInsertTo.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
            this.label5.Location = new System.Drawing.Point(4, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 18);
            this.label5.TabIndex = 22;
            this.label5.Text = "追加フィールド：";
            // 
            // lstInsertFrom
            // 
            this.lstInsertFrom.HorizontalScrollbar = true;
            this.lstInsertFrom.ItemHeight = 16;
            this.lstInsertFrom.Location = new System.Drawing.Point(104, 12);
            this.lstInsertFrom.Name = "lstInsertFrom";
            this.lstInsertFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstInsertFrom.Size = new System.Drawing.Size(188, 308);
            this.lstInsertFrom.TabIndex = 21;
            // 
            // lblRecordCount
            // 
            this.lblRecordCount.Location = new System.Drawing.Point(450, 10);
            this.lblRecordCount.Name = "lblRecordCount";
            this.lblRecordCount.Size = new System.Drawing.Size(118, 19);
            this.lblRecordCount.TabIndex = 11;
            this.lblRecordCount.Text = "0";
            this.lblRecordCount.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(568, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(22, 19);
            this.label8.TabIndex = 12;
            this.label8.Text = "件";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(400, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(85, 19);
            this.label9.TabIndex = 13;
            this.label9.Text = "データ件数：";
            // 
            // frmSingleTableSQL
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
            this.ClientSize = new System.Drawing.Size(602, 467);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblRecordCount);
            this.Controls.Add(this.tabSQL);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.rdoUPDATE);
            this.Controls.Add(this.rdoDELETE);
            this.Controls.Add(this.rdoINSERT);
            this.Controls.Add(this.rdoSelect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbTables);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSingleTableSQL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "単一テーブルSQL文";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSingleTableSQL_KeyDown);
            this.Load += new System.EventHandler(this.frmSingleTableSQL_Load);
            this.tabSQL.ResumeLayout(false);
            this.tabSelect.ResumeLayout(false);
            this.tabDelete.ResumeLayout(false);
            this.tabUpdate.ResumeLayout(false);
            this.tabInsert.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Single dispatcher for all form actions, keyed by pintCmd. Code 1 loads the table names.
        /// Code 2 builds the SQL and closes the form. Code 3 resets every list for the selected
        /// table. Codes 4 to 27 are the list-box transfer buttons. Codes that clear one side and
        /// reload the other act as "move all", and codes that call MoveListBoxFromTo move the
        /// selected items.
        /// </summary>
        private void Gen_Act_Cmd(int pintCmd)
        {
            // Every exception, including one from GCom calls, a null table selection or an unknown
            // code, is caught here and shown in a dialog. The method then returns normally and the
            // form stays open.
            try
            {
                switch (pintCmd)
                {
                    case 1:
                        // Clearing here means that closing the form with Escape, without
                        // generating, leaves an empty string. Only command 2 writes a new value.
                        GVals.SingleSQL = "";
                        // A null DataSet leaves the drop-down list empty and skips the field load.
                        // Items are appended without clearing, so the list is filled once, at
                        // Load.
                        DataSet ds = GCom.GetAllTables();
                        if (ds != null)
                        {
                            int intLen = ds.Tables[0].Rows.Count;
                            for (int i = 0; i < intLen; i++)
                            {
                                // The TABLE_NAME column of each row in the first DataTable becomes
                                // one entry, kept in row order.
                                cmbTables.Items.Add(ds.Tables[0].Rows[i]["TABLE_NAME"].ToString());
                            }
                            if (intLen > 0)
                            {
                                // Setting SelectedIndex from -1 to 0 also raises
                                // cmbTables_SelectedIndexChanged, which runs command 3. Command 3
                                // then runs again on the next line. Every list is cleared before
                                // it is refilled, so the repeat leaves the same contents.
                                cmbTables.SelectedIndex = 0;
                                //フィールド取得
                                Gen_Act_Cmd(3);
                            }
                        }
                        break;
                    case 2:
                        //SQL文生成
                        StringBuilder sbSQL = new StringBuilder();
                        // The table name is inserted into the SQL text as it stands, without
                        // quoting.
                        string strTableName = cmbTables.SelectedItem.ToString();
                        switch (intSQLFlg)
                        {
                            case 1:
                                // An empty chosen-field list gives SELECT *. Otherwise the names
                                // are joined with commas, in list order. For example, chosen
                                // fields [ID, NAME] and condition [ID] on table T give " SELECT
                                // ID,NAME FROM T WHERE ID = @変数".
                                if (lstSelectDes.Items.Count == 0)
                                {
                                    //全表示
                                    sbSQL.Append("SELECT * FROM " + strTableName);
                                }
                                else
                                {
                                    //個別フィールド表示
                                    sbSQL.Append(" SELECT ");
                                    for (int i = 0; i < lstSelectDes.Items.Count; i++)
                                    {
                                        if (i == lstSelectDes.Items.Count - 1)
                                        {
                                            sbSQL.Append(lstSelectDes.Items[i]);
                                        }
                                        else
                                        {
                                            sbSQL.Append(lstSelectDes.Items[i] + ",");
                                        }
                                    }
                                    sbSQL.Append(" FROM " + strTableName);
                                }
                                //検索条件
                                if (lstSelectDesDown.Items.Count != 0)
                                {
                                    sbSQL.Append(" WHERE ");
                                    // Every condition field uses the same placeholder name @変数,
                                    // joined with AND. Two conditions A and B give "A = @変数 AND B
                                    // = @変数".
                                    for (int i = 0; i < lstSelectDesDown.Items.Count; i++)
                                    {
                                        if (i == 0)
                                        {
                                            sbSQL.Append(lstSelectDesDown.Items[i] + " = @変数");
                                        }
                                        else
                                        {
                                            sbSQL.Append(" AND " + lstSelectDesDown.Items[i] + " = @変数");
                                        }
                                    }
                                }
                                break;
                            // Condition fields come from lstDeleteTo, and with no condition fields
                            // the text has no WHERE clause. Fields [A, B] on table T give "DELETE
                            // FROM T  WHERE A = @変数 AND B = @変数".
                            case 2:
                                //削除
                                sbSQL.Append("DELETE FROM " + strTableName + " ");
                                if (lstDeleteTo.Items.Count > 0)
                                {
                                    sbSQL.Append(" WHERE ");
                                    for (int i = 0; i < lstDeleteTo.Items.Count; i++)
                                    {
                                        if (i == 0)
                                        {
                                            sbSQL.Append(lstDeleteTo.Items[i] + " = @変数");
                                        }
                                        else
                                        {
                                            sbSQL.Append(" AND " + lstDeleteTo.Items[i] + " = @変数");
                                        }
                                    }
                                }
                                break;
                            // SET takes the fields in lstUpdateTo, and WHERE takes the fields in
                            // lstUpdateToDown. Both use the shared @変数 placeholder. Set fields [A,
                            // B] with condition [ID] on table T give "UPDATE T SET  A = @変数  ,B =
                            // @変数  WHERE  ID = @変数 ".
                            case 3:
                                sbSQL.Append("UPDATE " + strTableName + " SET ");
                                for (int i = 0; i < lstUpdateTo.Items.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        sbSQL.Append(" " + lstUpdateTo.Items[i] + " = @変数 ");
                                    }
                                    else
                                    {
                                        sbSQL.Append(" ," + lstUpdateTo.Items[i] + " = @変数 ");
                                    }
                                }
                                if (lstUpdateToDown.Items.Count > 0)
                                {
                                    sbSQL.Append(" WHERE ");
                                    for (int i = 0; i < lstUpdateToDown.Items.Count; i++)
                                    {
                                        if (i == 0)
                                        {
                                            sbSQL.Append(" " + lstUpdateToDown.Items[i] + " = @変数 ");
                                        }
                                        else
                                        {
                                            sbSQL.Append(" AND " + lstUpdateToDown.Items[i] + " = @変数 ");
                                        }
                                    }
                                }
                                break;
                            case 4:
                                //追加
                                sbSQL.Append("INSERT INTO " + strTableName);
                                ListBox lstInsert;
                                // If no fields were moved to the right-hand list, the fields still
                                // in lstInsertFrom are used. After a table change, that is every
                                // column the load put there.
                                if (lstInsertTo.Items.Count > 0)
                                {
                                    lstInsert = this.lstInsertTo;
                                }
                                else
                                {
                                    lstInsert = this.lstInsertFrom;
                                }
                                sbSQL.Append(" ( ");
                                for (int i = 0; i < lstInsert.Items.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        sbSQL.Append(" " + lstInsert.Items[i] + " ");
                                    }
                                    else
                                    {
                                        sbSQL.Append(" ," + lstInsert.Items[i] + " ");
                                    }
                                }

                                sbSQL.Append(" ) VALUES ( ");
                                // Unlike the other statement kinds, each VALUES placeholder is
                                // named after its column. Fields [A, B] on table T give "INSERT
                                // INTO T (  A  ,B  ) VALUES (  @A  ,@B  ) ".
                                for (int i = 0; i < lstInsert.Items.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        sbSQL.Append(" @" + lstInsert.Items[i] + " ");
                                    }
                                    else
                                    {
                                        sbSQL.Append(" ,@" + lstInsert.Items[i] + " ");
                                    }
                                }
                                sbSQL.Append(" ) ");
                                break;

                        }
                        // This is reached only if the building above did not throw. On an
                        // exception, SingleSQL keeps its earlier value and the form stays open.
                        GVals.SingleSQL = sbSQL.ToString();
                        // Close and then Dispose end the form right after the result is stored, so
                        // nothing here reads the controls after this point.
                        Close();
                        Dispose();
                        break;
                    // Runs at load and on every table change. It clears both sides of every pair,
                    // discarding earlier picks, and refills only the left-hand lists and the
                    // record-count label for the selected table.
                    case 3:
                        //関連フィールドをリストにセットする
                        //SELECT WHERE
                        lstSelectDes.Items.Clear();
                        lstSelectDesDown.Items.Clear();
                        lstSelectSrc.Items.Clear();
                        lstSelectSrcDown.Items.Clear();
                        GCom.SetListBoxByColumns(lstSelectSrc, cmbTables.SelectedItem.ToString());
                        GCom.SetListBoxByColumns(lstSelectSrcDown, cmbTables.SelectedItem.ToString());

                        //DELETE
                        lstDeleteFrom.Items.Clear();
                        lstDeleteTo.Items.Clear();
                        GCom.SetListBoxByColumns(lstDeleteFrom, cmbTables.SelectedItem.ToString());

                        //UPDATE
                        lstUpdateFrom.Items.Clear();
                        lstUpdateFromDown.Items.Clear();
                        lstUpdateTo.Items.Clear();
                        lstUpdateToDown.Items.Clear();
                        GCom.SetListBoxByColumns(lstUpdateFrom, cmbTables.SelectedItem.ToString());
                        GCom.SetListBoxByColumns(lstUpdateFromDown, cmbTables.SelectedItem.ToString());

                        //INSERT
                        lstInsertFrom.Items.Clear();
                        lstInsertTo.Items.Clear();
                        GCom.SetListBoxByColumns(lstInsertFrom, cmbTables.SelectedItem.ToString());

                        // The value returned by GetRecordCount is shown as text next to the 件
                        // label.
                        lblRecordCount.Text = GCom.GetRecordCount(cmbTables.SelectedItem.ToString()).ToString();
                        break;

                    // The "all" buttons do not move items one by one. They clear the source side
                    // and fill the target side from the table's columns through
                    // SetListBoxByColumns. Only the source side is cleared here.
                    case 4:  //SELECT SRC 左から右
                        lstSelectSrc.Items.Clear();
                        GCom.SetListBoxByColumns(lstSelectDes, cmbTables.SelectedItem.ToString());
                        break;
                    case 5://SELECT SRC  右から左
                        lstSelectDes.Items.Clear();
                        GCom.SetListBoxByColumns(lstSelectSrc, cmbTables.SelectedItem.ToString());
                        break;
                    case 6://SELECT SRCDOWN 左から右
                        lstSelectSrcDown.Items.Clear();
                        GCom.SetListBoxByColumns(lstSelectDesDown, cmbTables.SelectedItem.ToString());
                        break;
                    case 7://SELECT SRCDOWN  右から左
                        lstSelectDesDown.Items.Clear();
                        GCom.SetListBoxByColumns(lstSelectSrcDown, cmbTables.SelectedItem.ToString());
                        break;
                    // Codes 8 to 11 pass a pair, source first, to GCom.MoveListBoxFromTo. Every
                    // list uses MultiSimple selection, so several items can be selected by
                    // clicking before one move.
                    case 8:
                        GCom.MoveListBoxFromTo(lstSelectSrc, lstSelectDes);
                        break;
                    case 9:
                        GCom.MoveListBoxFromTo(lstSelectDes, lstSelectSrc);
                        break;
                    case 10:
                        GCom.MoveListBoxFromTo(lstSelectSrcDown, lstSelectDesDown);
                        break;
                    case 11:
                        GCom.MoveListBoxFromTo(lstSelectDesDown, lstSelectSrcDown);
                        break;

                    // DELETE has a single pair. Codes 12 and 13 are its all-buttons, and codes 14
                    // and 15 move selected items.
                    case 12:  //ＤＥＬＥＴＥ 左から右
                        lstDeleteFrom.Items.Clear();
                        GCom.SetListBoxByColumns(lstDeleteTo, cmbTables.SelectedItem.ToString());
                        break;
                    case 13:  //ＤＥＬＥＴＥ 右から左
                        lstDeleteTo.Items.Clear();
                        GCom.SetListBoxByColumns(lstDeleteFrom, cmbTables.SelectedItem.ToString());
                        break;
                    case 14:
                        GCom.MoveListBoxFromTo(lstDeleteFrom, lstDeleteTo);
                        break;
                    case 15:
                        GCom.MoveListBoxFromTo(lstDeleteTo, lstDeleteFrom);
                        break;

                    // INSERT codes run in this order: selected item right (16), selected item left
                    // (17), all right (18), all left (19).
                    case 16:
                        GCom.MoveListBoxFromTo(lstInsertFrom, lstInsertTo);
                        break;
                    case 17:
                        GCom.MoveListBoxFromTo(lstInsertTo, lstInsertFrom);
                        break;
                    case 18:  //ＩＮＳＥＲＴ 左から右
                        lstInsertFrom.Items.Clear();
                        GCom.SetListBoxByColumns(lstInsertTo, cmbTables.SelectedItem.ToString());
                        break;
                    case 19:  //ＩＮＳＥＲＴ 右から左
                        lstInsertTo.Items.Clear();
                        GCom.SetListBoxByColumns(lstInsertFrom, cmbTables.SelectedItem.ToString());
                        break;

                    // Upper UPDATE pair, which feeds the SET list. Codes 20 and 21 move selected
                    // items, and codes 22 and 23 move everything.
                    case 20:
                        GCom.MoveListBoxFromTo(lstUpdateFrom, lstUpdateTo);
                        break;
                    case 21:
                        GCom.MoveListBoxFromTo(lstUpdateTo, lstUpdateFrom);
                        break;
                    case 22:  //ＵＰＤＡＴＥ 左から右
                        lstUpdateFrom.Items.Clear();
                        GCom.SetListBoxByColumns(lstUpdateTo, cmbTables.SelectedItem.ToString());
                        break;
                    case 23:  //ＵＰＤＡＴＥ 右から左
                        lstUpdateTo.Items.Clear();
                        GCom.SetListBoxByColumns(lstUpdateFrom, cmbTables.SelectedItem.ToString());
                        break;

                    // Lower UPDATE pair, which feeds the WHERE list. Codes 24 and 25 move selected
                    // items, and codes 26 and 27 move everything.
                    case 24:
                        GCom.MoveListBoxFromTo(lstUpdateFromDown, lstUpdateToDown);
                        break;
                    case 25:
                        GCom.MoveListBoxFromTo(lstUpdateToDown, lstUpdateFromDown);
                        break;
                    case 26:  //ＵＰＤＡＴＥ 左から右
                        lstUpdateFromDown.Items.Clear();
                        GCom.SetListBoxByColumns(lstUpdateToDown, cmbTables.SelectedItem.ToString());
                        break;
                    case 27:  //ＵＰＤＡＴＥ 右から左
                        lstUpdateToDown.Items.Clear();
                        GCom.SetListBoxByColumns(lstUpdateFromDown, cmbTables.SelectedItem.ToString());
                        break;
                    // Every handler below passes a code from 1 to 27, so only a new caller could
                    // reach this branch. The exception is caught just below and shown like any
                    // other error.
                    default:
                        throw new NotSupportedException("「" + pintCmd + "」サポートできないコマンドです。");
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, not its type or stack.
                string strErrMsg = ex.Message;
                MessageBox.Show(strErrMsg, "エラー情報", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Command 1 clears the result, fills the table list and triggers the first field load.
        /// </summary>
        private void frmSingleTableSQL_Load(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(1);
        }

        /// <summary>
        /// The 生成 button runs command 2, which builds the statement, stores it and closes the form.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(2);
        }

        /// <summary>
        /// The mapping uses each tab page's Name rather than its index, so reordering the tabs
        /// keeps the flags. An unrecognized name falls back to SELECT.
        /// </summary>
        private void tabSQL_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (this.tabSQL.SelectedTab.Name.Trim())
            {
                case "tabSelect":
                    intSQLFlg = 1;
                    break;
                case "tabDelete":
                    intSQLFlg = 2;
                    break;
                case "tabUpdate":
                    intSQLFlg = 3;
                    break;
                case "tabInsert":
                    intSQLFlg = 4;
                    break;
                default:
                    intSQLFlg = 1;
                    break;
            }
        }

        /// <summary>
        /// Any change of table runs command 3, which resets the selections on all four tabs.
        /// </summary>
        private void cmbTables_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(3);
        }

        /// <summary>
        /// Each handler below only forwards the fixed command code for its button to Gen_Act_Cmd.
        /// </summary>
        private void cmdSelectToRightAll_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(4);
        }

        private void cmdSelectToLeftAll_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(5);
        }

        private void cmdSelectToRightAllDown_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(6);
        }

        private void cmdSelectToLeftAllDown_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(7);
        }

        private void cmdSelectToRight_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(8);
        }

        private void cmdSelectToLeft_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(9);
        }

        private void cmdSelectToRightDown_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(10);
        }

        private void cmdSelectToLeftDown_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(11);
        }

        private void lstDeleteFrom_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// DELETE tab buttons map to codes 12 to 15, in the same all-right, all-left, right, left
        /// order as their names.
        /// </summary>
        private void btnDeleteAllToRight_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(12);
        }

        private void btnDeleteAllToLeft_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(13);
        }

        private void btnDeleteToRight_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(14);
        }

        private void btnDeleteToLeft_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(15);
        }

        private void btnInsertToRight_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(16);
        }

        private void btnInsertToLeft_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(17);
        }

        private void btnInsertAllToRight_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(18);
        }

        private void btnInsertAllToLeft_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(19);
        }

        /// <summary>
        /// UPDATE tab upper-pair buttons map to codes 20 to 23.
        /// </summary>
        private void btnUpdateToRight_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(20);
        }

        private void btnUpdateToLeft_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(21);
        }

        private void btnUpdateAllToRight_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(22);
        }

        private void btnUpdateAllToLeft_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(23);
        }

        /// <summary>
        /// UPDATE tab lower-pair buttons map to codes 24 to 27.
        /// </summary>
        private void btnUpdateToRightDown_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(24);
        }

        private void btnUpdateToLeftDown_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(25);
        }

        private void btnUpdateAllToRightDown_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(26);
        }

        private void btnUpdateAllToLeftDown_Click(object sender, System.EventArgs e)
        {
            Gen_Act_Cmd(27);
        }

        /// <summary>
        /// KeyPreview is true, so the form receives Escape even while a list or button has focus.
        /// Closing here skips command 2, so GVals.SingleSQL keeps the empty string set at load.
        /// </summary>
        private void frmSingleTableSQL_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
                Dispose();
            }
        }
    }
}
