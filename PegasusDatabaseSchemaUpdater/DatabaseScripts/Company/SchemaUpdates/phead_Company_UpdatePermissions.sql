-- Permissions of table [phead]: the roles get no grants beyond their membership.
SELECT ''
