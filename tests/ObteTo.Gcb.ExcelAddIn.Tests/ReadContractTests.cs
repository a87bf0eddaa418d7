using System;
using Xunit;

namespace ObteTo.Gcb.ExcelAddIn.Tests
{
    // Read Contracts: the product, profile and on-date span the contract read uses.
    public class ReadContractTests
    {
        [Fact]
        public void ChoicesGoToTheContractRead()
        {
            using (var frm = new frmReadContract(null))
            {
                frm.txtProduct.Text = " BRENT ";
                frm.txtProfile.Text = "Settle";
                frm.dtpStart.Value = new DateTime(2024, 1, 2);
                frm.dtpEnd.Value = new DateTime(2024, 2, 29);
                frm.btnOK_Click(null, EventArgs.Empty);

                Assert.Equal(System.Windows.Forms.DialogResult.OK, frm.DialogResult);
                Assert.Equal("BRENT", frm.Product);
                Assert.Equal("2024-01-02", frm.StartOndate);
                Assert.Equal("2024-02-29", frm.EndOndate);
                // The combined contract table unless the series is chosen.
                Assert.Equal("ContractData", frm.ProfileType);
            }
        }
    }
}
