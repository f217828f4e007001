-- Permissions of table [dohead]: the roles get no grants beyond their membership.
SELECT ''
