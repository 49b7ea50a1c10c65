/*
 * Turns text command lines into calls on an XmlProtocolController and writes the controller's
 * replies back as text files. The constructor points the watcher at a folder under the working
 * directory for .txt last-write changes, and subscribes to the controller's print, local-mode and
 * display events. ExecuteRequests passes each non-blank line to ExecuteRequest, which splits it on
 * semicolons and picks a controller call from its second field.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace XmlProtocolSampleApp
{
    public class FilesFromPOSListener : FileSystemWatcher
    {
        /// <summary>
        /// Static, so it is shared by every instance. When true, the next print overwrites the
        /// printer file, and later prints append to it.
        /// </summary>
        public static Boolean newReceipt = true;
        private XmlProtocolController xmlProtocolController;

        public FilesFromPOSListener(XmlProtocolController xmlProtocolController, string filesDirectory)
        {
            this.xmlProtocolController = xmlProtocolController;
            // filesDirectory is joined to the working directory with a backslash. All three output
            // files are written to this same folder.
            this.Path = System.Environment.CurrentDirectory + "\\" + filesDirectory;
            /* Watch for changes in LastWrite */
            this.NotifyFilter = NotifyFilters.LastWrite;
            /* Only watch text files */
            this.Filter = "*.txt";
            // These handlers are not unsubscribed anywhere in this class.
            this.xmlProtocolController.OnPrintTextReceived += new XmlProtocolController.PrintTextInfoReceivedEvent(this.PrinterOutput);
            this.xmlProtocolController.OnLocalModeReceived += new XmlProtocolController.LocalModeInfoReceivedEvent(this.ResponseCodeOutput);
            this.xmlProtocolController.OnDisplayTextReceived += new XmlProtocolController.DisplayTextInfoReceivedEvent(this.DisplayTextOutput);
        }

        private void ResponseCodeOutput(string info, Boolean append)
        {
            // Overwrites the file, so it holds only the latest local-mode text. The append flag is
            // ignored here and in the other two handlers.
            File.WriteAllText(this.Path + "\\NetsTerminalOutput.txt", info);
        }

        private void PrinterOutput(string info, Boolean append)
        {
            if (newReceipt)
            {
                newReceipt = false;
                File.WriteAllText(this.Path + "\\NetsTerminalPrinterOutput.txt", info);
            }
            else
            {
                // Example: printing "A" and then "B" after newReceipt was true leaves
                // "A----CUTMEHERE----\nB" in the file, with no newline added before the marker.
                File.AppendAllText(this.Path + "\\NetsTerminalPrinterOutput.txt", "----CUTMEHERE----\n" + info);
            }
        }

        private void DisplayTextOutput(string info, Boolean append)
        {
            File.WriteAllText(this.Path + "\\NetsTerminalDisplay.txt", info);
        }

        public void ExecuteRequests(List<string> commands)
        {
            foreach (string command in commands)
            {
                // Null, empty and whitespace-only entries are skipped. Other entries are passed on
                // untrimmed.
                if (command != null && !command.Trim().Equals(""))
                    this.ExecuteRequest(command);
            }
        }

        public void ExecuteRequest(string commands)
        {
            // A line needs at least eight ';'-separated fields, or the indexing throws. Any extra
            // fields are ignored.
            string[] commandSplit = commands.Split(';');
            ExecuteRequest(commandSplit[0], commandSplit[1], commandSplit[2], commandSplit[3], commandSplit[4], commandSplit[5], commandSplit[6], commandSplit[7]);
            // The line is logged only after the dispatch returns, so a command that throws is not
            // logged, and neither is "close", which exits first.
            File.AppendAllText(SampleEcr.logPath + "\\PosInputs.txt", String.Format("{0}: {1}\n", DateTime.Now, commands));
        }

        private void ExecuteRequest(String amount1, String transactionType1, String amount2,
            String transactionType2, String amount3, String transactionType3, String paymentCondition, String authCode)
        {
            // Only transactionType1 chooses the action, and the other fields reach CardPayment
            // alone. Matching is exact and case-sensitive, so "eod" falls to default and does
            // nothing.
            switch (transactionType1)
            {
                case "48":
                case "49":
                case "50":
                case "51":
                case "64":
                case "62":
                    xmlProtocolController.CardPayment(amount1, transactionType1, amount2, transactionType2, amount3, transactionType3, paymentCondition, authCode);
                    break;

                case "EOD":
                    xmlProtocolController.EndOfDay();
                    break;

                case "cancel":
                    xmlProtocolController.AdminCancel();
                    break;

                case "cardinfo":
                    xmlProtocolController.GetCardInfo();
                    break;

                case "lastfinansialreceipt":
                    xmlProtocolController.LastFinancialReceipt();
                    break;

                case "54":
                    xmlProtocolController.BalanceInquiry();
                    break;

                case "xreport":
                    xmlProtocolController.XReport();
                    break;

                case "zreport":
                    xmlProtocolController.ZReport();
                    break;

                case "lastreport":
                    xmlProtocolController.LastStoredReport();
                    break;

                case "downloadsoftware":
                    xmlProtocolController.StartSoftwareDownload();
                    break;

                case "downloaddataset":
                    xmlProtocolController.StartDatasetDownload();
                    break;

                case "offlinetohost":
                    xmlProtocolController.SendOfflineTransactionsToHost();
                    break;

                case "finishdialogsilent":
                    xmlProtocolController.FinishCurrentDialogSilent();
                    break;

                case "storedeottransactions":
                    xmlProtocolController.PrintOfStoredEOTTransactions();
                    break;

                case "close":
                    xmlProtocolController.CloseConnection();
                    // Ends the process with code 0 right after closing the connection.
                    Environment.Exit(0);
                    break;

                case "open":
                    xmlProtocolController.OpenConnection();
                    break;

                case "storeboxreceipt":
                    // Builds the receipt content with a null argument, then sends the result.
                    String receiptContent = xmlProtocolController.BuildStoreboxReceipt(null);
                    xmlProtocolController.SendStoreBoxReceipt(receiptContent);
                    break;

                default:
                    break;
            }
        }
    }
}
