-- Permissions of table [audlog]: the roles get no grants beyond their membership.
SELECT ''
