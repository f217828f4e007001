-- Permissions of table [addaort]: the roles get no grants beyond their membership.
SELECT ''
