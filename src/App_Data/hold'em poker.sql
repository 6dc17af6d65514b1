create table [User] (
    UserName nvarchar(50) primary key,
    Password nvarchar(50),
    rank int
);
