/*
 * Adds the Sample_Patient view's patient and biomaterial text columns to every Sample property.
 * Deriving from Sample means its ActiveRecord base is still ActiveRecord<Sample>.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Sample_Patient view.
/// </summary>
public partial class Sample_Patient : Sample {
    string _PatientInfo;
    public string PatientInfo { get => _PatientInfo; set => Set(ref _PatientInfo, value); }
    string _PatientInfoEx;
    public string PatientInfoEx { get => _PatientInfoEx; set => Set(ref _PatientInfoEx, value); }
    string _PatientExtId;
    public string PatientExtId { get => _PatientExtId; set => Set(ref _PatientExtId, value); }
    string _BiomaterialName;
    public string BiomaterialName { get => _BiomaterialName; set => Set(ref _BiomaterialName, value); }
}
