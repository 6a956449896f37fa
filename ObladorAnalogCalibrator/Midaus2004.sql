-- Database Midaus2004: the sensors' trials, as far as the first-trial load reads them
-- (src/TpDataBase). A first trial is one whose TrialLimits row refers to a FirstTrialLimit;
-- TempTrials holds one row per temperature step of a trial.
CREATE TABLE Sensor (
    id_sensor INTEGER PRIMARY KEY,
    tp_num NVARCHAR(20) NOT NULL
);
CREATE TABLE FirstTrialLimit (
    id_first_trial_limit INTEGER PRIMARY KEY,
    id_measurand INTEGER NOT NULL
);
CREATE TABLE TrialLimits (
    id_trial_limits NVARCHAR(50) PRIMARY KEY,
    id_first_trial_limit INTEGER NOT NULL
);
CREATE TABLE Trials (
    id_trials INTEGER PRIMARY KEY,
    id_sensor INTEGER NOT NULL REFERENCES Sensor (id_sensor),
    trial_type INT NOT NULL,
    trial_date DATETIME NOT NULL,
    id_trial_limits NVARCHAR(50) REFERENCES TrialLimits (id_trial_limits),
    Pnom FLOAT,
    id_measure INT NOT NULL
);
CREATE TABLE TempTrials (
    id_temp_trials INTEGER PRIMARY KEY,
    id_trials INTEGER NOT NULL REFERENCES Trials (id_trials),
    id_temp_code INT NOT NULL,
    temperature INT,
    Rm FLOAT,
    U0p FLOAT,
    U2p FLOAT,
    U3p FLOAT,
    U4p FLOAT,
    UM FLOAT,
    Pmeas0 FLOAT,
    Pmeas2 FLOAT,
    Pmeas3 FLOAT,
    Pmeas4 FLOAT,
    PmeasM FLOAT
);
