-- Permissions of table [nhead]: the roles get no grants beyond their membership.
SELECT ''
