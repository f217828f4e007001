-- Permissions of table [nmrdet]: the roles get no grants beyond their membership.
SELECT ''
