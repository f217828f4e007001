-- Permissions of table [atran]: the roles get no grants beyond their membership.
SELECT ''
