/*
 * Builds the samples matrix report from a caller-supplied sample query. It narrows that query to
 * sample ids for use as an IN subquery, reads the matching ReportBySample rows and then restores
 * the query's columns. Each row is copied into a dsSamplesMatrix table, which is attached to the
 * report viewer along with the SamplesMatrix.rdlc layout.
 */
using System;
using System.IO;
using System.Linq;
using DataAccess.Entities;
using Utilities.MVVM;
using SubSonic.Query;
using Rotor.Properties;
using System.Windows;
using Rotor.Reports.DataSources;
using Rotor.CommonControls;
using System.Data;

namespace Rotor.Process.Registration.ViewModel
{
    using SubSonic.Query;
    
    public class vmSamplesReport : MultiViewWorkspace<MSReportingReportViewer>
    {

        public vmSamplesReport(SqlQuery sampleQuery)
        {
            // The caller's query object is changed below, so its column list is saved to be put
            // back.
            string[] SelectColumnList = sampleQuery.SelectColumnList;
            // сократим выборку только до идентификаторов - чтобы по всему ним выбрать данные для таблицы
            sampleQuery.SelectColumnList = new[] { Sample_PatientTable.IdColumnQualifiedName };
            // The subquery SQL is produced while it holds only the id column, as IN needs;
            // restoring the columns before execution would make it return several columns.
            SqlQuery query = new Select(new DataAccess.Entities.ROTOR_DB_dboDB().DataProvider)
                .From<ReportBySample>().Where(ReportBySamplesTable.sidColumnQualifiedName).In(sampleQuery);
            // Disposed when the constructor leaves, normally or by an exception, which closes its connection.
            using var sr = query.ExecuteReader();
            // возвращаем запрос в исходное состояние 
            sampleQuery.SelectColumnList = SelectColumnList;

            dsSamplesMatrix samplesMatrix = new dsSamplesMatrix();
            while (sr.Read())
            {
                // A missing birthday stays DateTime.MinValue.
                DateTime pbirthday = default(DateTime);
                if (sr[ReportBySamplesTable.BirthdayColumn] is DateTime)
                {
                    pbirthday = (DateTime)sr[ReportBySamplesTable.BirthdayColumn];
                }
                // Without a linked patient the row gets id -1 and sex 0; the sex column is read
                // only when a patient id is present.
                long idPatient = -1;
                int psex = 0;
                if (sr[ReportBySamplesTable.IdPatientAColumn] is long) // can be NULL==DbNull
                {
                    idPatient = (long)sr[ReportBySamplesTable.IdPatientAColumn];
                    psex = (int)sr[ReportBySamplesTable.SexColumn];
                }
                // Text columns read through 'as string' become null on DBNull, and prefix, number
                // and suffix are further replaced by empty strings; id and date columns are cast
                // directly, so DBNull there would throw. Sex is passed both as text and as a
                // number.
                samplesMatrix.SamplesNMethodics.AddSamplesNMethodicsRow(
                    (long)sr[ReportBySamplesTable.sidColumn], (sr[ReportBySamplesTable.PrefixColumn] as string ?? ""), 
                    (sr[ReportBySamplesTable.NumberColumn] as string ?? ""), (sr[ReportBySamplesTable.SuffixColumn] as string ?? ""),
                    //Sender info
                    sr[ReportBySamplesTable.SenderInfoColumn] as string, sr[ReportBySamplesTable.SenderOrganizationColumn] as string,
                    (DateTime)sr[ReportBySamplesTable.SamplingDateColumn], (DateTime)sr[ReportBySamplesTable.CreatedOnColumn],
                    (long)sr[ReportBySamplesTable.bidColumn], sr[ReportBySamplesTable.NameColumn] as string,
                    // patient
                    idPatient, sr[ReportBySamplesTable.InfoColumn] as string, sr[ReportBySamplesTable.AdditionalInfoColumn] as string,
                    sr[ReportBySamplesTable.PatientExtIdColumn] as string, pbirthday, psex.ToString(), psex, sr[ReportBySamplesTable.methodicNameColumn] as string,
                    //Analite name
                    sr[ReportBySamplesTable.ShortNameColumn] as string,
                    //Статус результата для данного образца
                    sr[ReportBySamplesTable.StatusColumn].ToString(),
                    sr[ReportBySamplesTable.CodeColumn] as string,
                    true
                    );
            }

            // The name is what the report's dataset is matched by, so it has to agree with the
            // .rdlc.
            MainContent.AddDataSource(samplesMatrix, "dsSamplesMatrix_SamplesNMethodics");
            // The layout file is looked up in the folder set in application settings.
            MainContent.ReportPath = Path.Combine(Rotor.Properties.Settings.Default.ReportsPath, "SamplesMatrix.rdlc");
            MainContent.Refresh();
        }
    }
}
