/*
 * Shared framework constants: option keys, channel and database type names, file names, and XPath
 * paths into a configuration document.
 */
using System;

namespace frwsys
{
  // Summary:
  //     Specifica un elenco di costanti ad uso comune
  public struct CostantiComuni
  {
    public const String PrefissoFunzione = "??";
    /// <summary>
    /// 10 * 1024 * 1024 = 10,485,760 bytes, a 10 MiB limit evaluated at compile time.
    /// </summary>
    public const Int64 DimMaxLogFile = 10 * 1024 * 1024;
    public const String chiaveOpzioneVersioneApplicazione = "VersioneApplicazione";
    public const String chiaveOpzioneVersioneHotfix = "VersioneHotfix";
    public const String chiaveOpzioneAbilitaDatasetPool = "AbilitaDatasetPool";
    /// <summary>
    /// Lowercase channel names; TipoCanale covers only three of these kinds, with different casing.
    /// </summary>
    public const String tipoTcp = "tcp";
    public const String tipoHttp = "http";
    public const String tipoGtcp = "gtcp";
    public const String tipoGhttp = "ghttp";
    public const String tipoGshmem = "gshmem";
    /// <summary>
    /// Database names, one per DbSupportati member, but mixed-case where the enum members are
    /// lowercase, so plain case-sensitive matching against the enum names fails.
    /// </summary>
    public const String tipoDBSqlSrv = "SqlServer";
    public const String tipoDBSQLite = "SQLite";
    public const String tipoDBOracle = "Oracle";
    public const String tipoDBMySql = "MySql";
    public const String chiaveTipoDB = "TipoDB";
    public const String nomeFileLog = "TraceServer.log";
    public const String nomeStarter = "starter.dll";
    public const String nomeFrwfui = "frwfui.dll";
    public const String chiaveFileConfigurazione = "PathFileConfigurazione";
    /// <summary>
    /// Absolute XPath expressions; each selects a direct child of the ParametriConfigurazione root
    /// element.
    /// </summary>
    public const String pathXmlAssemblyOggettiBusiness = "/ParametriConfigurazione/AssemblyOggettiBusiness";
    public const String pathXmlInstallazione = "/ParametriConfigurazione/Installazione";
    public const String pathXmlConnessioniDB = "/ParametriConfigurazione/ConnessioniDB";
    public const String pathXmlfrwfaspConfig = "/ParametriConfigurazione/frwfaspConfig";
    public const String pathXmlOpzioniApplicazione = "/ParametriConfigurazione/OpzioniApplicazione";
    /// <summary>
    /// Names of temporary files for new records and new entities.
    /// </summary>
    public const String nomeFileRecordNuoviTmp = "nuoviRecord.tmp";
    public const String nomeFileNuoveEntitaTmp = "nuoveEntita.tmp";
    /// <summary>
    /// Data file names for the datasets these constants name.
    /// </summary>
    public const string nomeFileFui = "dsFui.dat";
    public const string nomeFileBO = "dsBO.dat";
    public const string nomeFileData = "dsData.dat";
    public const String invocationTimeoutKey = "InvocationTimeout";
    public const String culturaMeltaTra = "MeltaTra";
  }
}
