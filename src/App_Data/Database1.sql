CREATE TABLE Admins (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Password TEXT, Cnic TEXT, SecretCode TEXT);
CREATE TABLE Candidates (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Cnic TEXT, Description TEXT, Party TEXT, symbol TEXT, Qualification TEXT, Account TEXT, NationalAssembly TEXT, ProvincialAssembly TEXT, Picture BLOB);
CREATE TABLE NationalAssemblies (Id INTEGER PRIMARY KEY AUTOINCREMENT, NationalAssemblyNo TEXT, CandidateCnic TEXT, Winner TEXT, VotesNo INTEGER);
CREATE TABLE ProvincialAssemblies (Id INTEGER PRIMARY KEY AUTOINCREMENT, ProvincialAssemblyNo TEXT, CandidateCnic TEXT, Winner TEXT, VotesNo INTEGER);
CREATE TABLE Voters (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Cnic TEXT, password TEXT, NationalAssembly TEXT, ProvincialAssembly TEXT, SecretCode TEXT, NationalVote TEXT, ProvincialVote TEXT, City TEXT, PollingStation TEXT);
