-- The tests' data, after schema.sql: a clerk of company 1 with a few rights, a user of company 2,
-- each password the user's name, items with units, a currency, stock per branch (in base units) and a sales bill for returns.
insert into users values (2, 'clerk', 'aHTtWXT+YU44lViJQB/sAQ==:SLxBgIqGrflDBAnd1taQkjhGu1QHe18S++cU808eR0E=', 1),
    (3, 'other', '4Hej6QLOleIaF4TDkrZaHQ==:9JJ9ef5yWBp2SuMDkHBNcSBZCuOW+JLw1jWZYrdHZ8g=', 2);
insert into rights values (2, 15, 1, 0), (2, 22, 1, 0), (2, 1, 0, 1);
insert into items values (1, 'pen', 1, 2, 3, 2.5), (2, 'ink', 2, 1, 1, 1);
insert into units values (1, 'piece'), (2, 'box');
insert into unit_item values (1, 1, 1), (1, 2, 10), (2, 1, 1);
insert into currencies values ('USD', 4);
insert into stock values (1, 1, 40), (1, 2, 5), (2, 1, 7);
insert into bill_items values (9, 1, 1, 2.75);
