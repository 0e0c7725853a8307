create table mestp01h (guid varchar(36) primary key, tp_no varchar(20) not null unique, tp_name varchar(50));
