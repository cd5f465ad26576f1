CREATE TABLE [logger] (
    [message] VARCHAR(255),
    [IP] VARCHAR(50),
    [date_added] DATETIME
);

CREATE TABLE [Members] (
    [name] VARCHAR(50),
    [email] VARCHAR(50),
    [fbid] VARCHAR(50),
    [date_added] DATETIME
);

CREATE TABLE [Share] (
    [fbid] VARCHAR(50),
    [name] VARCHAR(50),
    [phone] VARCHAR(50),
    [city] VARCHAR(50),
    [cityarea] VARCHAR(50),
    [address] VARCHAR(50),
    [choice] VARCHAR(50),
    [date_added] DATETIME
);
