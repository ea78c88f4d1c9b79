namespace PELDEBEX.Client.Entity
{
    partial class ctrlEntityCheckedList<T>
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_chkList = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_chkList
            // 
            this.m_chkList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_chkList.Location = new System.Drawing.Point(0, 0);
            this.m_chkList.Name = "m_chkList";
            this.m_chkList.Size = new System.Drawing.Size(304, 500);
            this.m_chkList.TabIndex = 1;
            // 
            // ctrlEntityCheckedList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_chkList);
            this.Name = "ctrlEntityCheckedList";
            this.Size = new System.Drawing.Size(304, 500);
            ((System.ComponentModel.ISupportInitialize)(this.m_chkList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckedListBoxControl m_chkList;


    }
}
