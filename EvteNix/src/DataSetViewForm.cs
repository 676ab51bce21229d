/*
 * Shows a live table of client-device links from the supplied dataset: the constructor stores it,
 * fills the list once and starts the timer, and every tick rebuilds the whole list.
 */
using System;
using System.Windows.Forms;
using EvteNix.XMLSchema;

namespace EvteNix
{
    public partial class DataSetViewForm : Form
    {
        DsSylelor _DsSylelor;
        public DataSetViewForm(DsSylelor dsSylelor)
        {
            InitializeComponent();
            this._DsSylelor = dsSylelor;
            BindData();
            // Started after the first fill; the designer sets a 5000 ms interval, so rows refresh
            // every five seconds.
            timer1.Enabled = true;
        }

        public void BindData()
        {
            // Clearing first makes each call a full rebuild, so repeated ticks don't duplicate
            // rows.
            listView1.Items.Clear();
            foreach (DsSylelor.ZgClientAndDeviceRow item in _DsSylelor.ZgClientAndDevice.Rows)
            {
                DsSylelor.ZgClientTableRow r1 = _DsSylelor.ZgClientTable.FindByUserEmail(item.UserEmail);
                DsSylelor.DeviceTableRow r2 = _DsSylelor.DeviceTable.FindByDeviceCode(item.DeviceCode);
                // A link row is shown only when both its user and its device are found by key.
                if (r1 != null)
                {
                    if (r2 != null)
                    {
                        try
                        {
                            // Subitems follow the designer's column order, with the online flag
                            // before the ping address.
                            ListViewItem lvItem = new ListViewItem(r1.UserName);
                            lvItem.SubItems.Add(r1.ZgClientID.ToString());
                            lvItem.SubItems.Add(r2.DeviceName);
                            lvItem.SubItems.Add(item.DeviceCode.ToString());
                            lvItem.SubItems.Add(item.PublicIpAddress);
                            lvItem.SubItems.Add(item.PrivateIpAddress);
                            lvItem.SubItems.Add(item.LastUpdate.ToString());
                            // A row counts as online if it was updated in the last two minutes: a
                            // last update of 10:00 reads True at 10:01:30 and False at 10:02:01.
                            if (item.LastUpdate.AddMinutes(2) >= DateTime.Now)
                            {
                                lvItem.SubItems.Add("True");
                            }
                            else
                            {
                                lvItem.SubItems.Add("False");
                            }
                            lvItem.SubItems.Add(item.PingIpAddress);

                            // An exception while building an item drops that row with no message.
                            listView1.Items.Add(lvItem);

                        }
                        catch
                        { }
                        
                    }

                }

            }

        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            BindData();
        }
    }
}
