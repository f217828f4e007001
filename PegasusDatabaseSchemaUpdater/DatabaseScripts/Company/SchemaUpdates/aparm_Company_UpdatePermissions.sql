-- Permissions of table [aparm]: the roles get no grants beyond their membership.
SELECT ''
