-- The program's tables; names are unquoted, so PostgreSQL folds them to lower case as it does the forms' SQL.
create table tblMaster (
    MasterID serial primary key,
    MasterFieldOne varchar(50)
);

create table tblDetail (
    DetailID serial primary key,
    MasterID int references tblMaster (MasterID),
    DetailFieldOne varchar(50),
    DetailFieldTwo date,
    DetailFieldThree varchar(50)
);

-- No form edits tblMaster; the entry form picks one of these.
insert into tblMaster (MasterFieldOne) values ('Master One'), ('Master Two'), ('Master Three');
